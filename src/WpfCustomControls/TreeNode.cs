using System.Collections.Generic;
using System.ComponentModel;

namespace Seldelio.Common.WpfCustomControls
{
    /// <summary>
    /// One row of a tree list: a node over one item of an ITreeModel. Expanding a shown node puts
    /// the nodes of its children into the rows right below it, and collapsing takes all its shown
    /// descendants out again. The root node stands for the item null and is not itself a row.
    /// </summary>
    public class TreeNode : IHasIsExpandedProperty, INotifyPropertyChanged
    {
        private readonly ITreeModel model;
        private readonly ObservableCollectionAdv<TreeNode> rows;
        private readonly TreeNode parent;
        private readonly object item;
        private List<TreeNode> children = new List<TreeNode>();
        private bool isExpanded;

        /// <summary>
        /// Creates the root node over the model; expanding it fills the rows with the top-level
        /// items.
        /// </summary>
        public TreeNode(ITreeModel model, ObservableCollectionAdv<TreeNode> rows)
            : this(model, rows, null, null)
        {
        }

        private TreeNode(ITreeModel model, ObservableCollectionAdv<TreeNode> rows, TreeNode parent, object item)
        {
            this.model = model;
            this.rows = rows;
            this.parent = parent;
            this.item = item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Item
        {
            get { return this.item; }
        }

        public TreeNode Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Top-level rows are level 0; the root node is -1.
        /// </summary>
        public int Level
        {
            get { return this.parent == null ? -1 : this.parent.Level + 1; }
        }

        public bool IsExpandable
        {
            get { return this.model.HasChildren(this.item); }
        }

        /// <summary>
        /// A node that is not shown only keeps the flag; its rows come when its parent shows it.
        /// </summary>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (value == this.isExpanded)
                {
                    return;
                }

                this.isExpanded = value;
                if (this.IsShown)
                {
                    if (value)
                    {
                        List<TreeNode> shown = new List<TreeNode>();
                        this.CollectRows(shown);
                        this.rows.InsertRange(this.rows.IndexOf(this) + 1, shown);
                    }
                    else
                    {
                        int first = this.rows.IndexOf(this) + 1;
                        int last = first;
                        while (last < this.rows.Count && this.rows[last].Level > this.Level)
                        {
                            last++;
                        }
                        this.rows.RemoveRange(first, last - first);
                    }
                }

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }

        /// <summary>
        /// True for the root, and for a node whose ancestors are all expanded: it stands in the
        /// rows.
        /// </summary>
        private bool IsShown
        {
            get { return this.parent == null || (this.parent.isExpanded && this.parent.IsShown); }
        }

        /// <summary>
        /// Reads the children from the model again, keeping the node of an item seen before so
        /// that it stays expanded, and lists them with the rows of the expanded ones.
        /// </summary>
        private void CollectRows(List<TreeNode> shown)
        {
            List<TreeNode> old = this.children;
            this.children = new List<TreeNode>();
            foreach (object child in this.model.GetChildren(this.item))
            {
                TreeNode node = old.Find(n => Equals(n.item, child)) ?? new TreeNode(this.model, this.rows, this, child);
                this.children.Add(node);
                shown.Add(node);
                if (node.isExpanded)
                {
                    node.CollectRows(shown);
                }
            }
        }
    }
}
