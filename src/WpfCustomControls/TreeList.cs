using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls
{
    /// <summary>
    /// A ListView that shows an ITreeModel as rows of TreeNodes. The caller's GridView columns put a
    /// RowExpander in the cell that indents the row and expands it.
    /// </summary>
    public class TreeList : ListView
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register("Model", typeof(ITreeModel), typeof(TreeList),
            new PropertyMetadata(null, OnModelChanged));

        private TreeNode root;
        private ObservableCollectionAdv<TreeNode> rows;

        public ITreeModel Model
        {
            get { return (ITreeModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        /// <summary>
        /// Builds the rows of the new model under an expanded root, then tells the model that the
        /// list is initialised.
        /// </summary>
        private static void OnModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TreeList treeList = (TreeList)d;

            ITreeModelChanged oldChanged = e.OldValue as ITreeModelChanged;
            if (oldChanged != null)
            {
                oldChanged.TreeModelChanged -= treeList.Model_TreeModelChanged;
            }
            ITreeModelExpandNode oldExpandNode = e.OldValue as ITreeModelExpandNode;
            if (oldExpandNode != null)
            {
                oldExpandNode.TreeModelExpandNode -= treeList.Model_TreeModelExpandNode;
            }

            ITreeModel model = e.NewValue as ITreeModel;
            if (model == null)
            {
                treeList.root = null;
                treeList.rows = null;
                treeList.ItemsSource = null;
                return;
            }

            treeList.rows = new ObservableCollectionAdv<TreeNode>();
            treeList.root = new TreeNode(model, treeList.rows);
            treeList.root.IsExpanded = true;
            treeList.ItemsSource = treeList.rows;

            ITreeModelChanged changed = model as ITreeModelChanged;
            if (changed != null)
            {
                changed.TreeModelChanged += treeList.Model_TreeModelChanged;
            }
            ITreeModelExpandNode expandNode = model as ITreeModelExpandNode;
            if (expandNode != null)
            {
                expandNode.TreeModelExpandNode += treeList.Model_TreeModelExpandNode;
            }

            model.TreeListInitialised();
        }

        /// <summary>
        /// Reads the rows from the model again; the nodes of items that were expanded stay
        /// expanded.
        /// </summary>
        private void Model_TreeModelChanged(object sender, TreeNodeChangedEventArgs e)
        {
            this.root.IsExpanded = false;
            this.root.IsExpanded = true;
        }

        private void Model_TreeModelExpandNode(object sender, ExpandTreeNodeEventArgs e)
        {
            TreeNode node = this.rows.FirstOrDefault(n => Equals(n.Item, e.itemToExpand));
            if (node != null)
            {
                node.IsExpanded = true;
            }
        }
    }
}
