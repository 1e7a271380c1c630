using System;

namespace Seldelio.Common.WpfCustomControls
{
    /// <summary>
    /// Event data of TreeModelChanged: the kind of change made to the tree's nodes.
    /// </summary>
    public class TreeNodeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed read-only, so handlers cannot replace the change
        /// they receive.
        /// </summary>
        private TreeNodeChange treeNodeChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="treeNodeChange">The tree node change.</param>
        public TreeNodeChangedEventArgs(TreeNodeChange treeNodeChange)
        {
            this.treeNodeChange = treeNodeChange;
        }

        /// <summary>
        /// Gets the tree node change.
        /// </summary>
        /// <value>The tree node change.</value>
        public TreeNodeChange TreeNodeChange
        {
            get { return treeNodeChange; }
        }
    }
}
