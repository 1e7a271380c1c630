/*
 * Carries the item to expand as a public field, set once by the constructor.
 */
using System;

namespace Seldelio.Common.WpfCustomControls
{
    public class ExpandTreeNodeEventArgs : EventArgs
    {
        public ExpandTreeNodeEventArgs(object itemToExpand)
        {
            this.itemToExpand = itemToExpand;
        }

        public object itemToExpand;
    }
}
