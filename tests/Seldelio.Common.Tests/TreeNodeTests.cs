/*
 * Drives TreeNode directly over an in-memory path model and a rows collection, checking which
 * items stand in the rows and at what indent as nodes expand and collapse. Shown writes each row
 * as its item after one space per Level, so top-level rows have no indent. The tests cover
 * descendants that come back still expanded, a hidden node that only keeps its flag, and
 * re-expanding the root to pick up model changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Seldelio.Common.WpfCustomControls;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class TreeNodeTests
    {
        /// <summary>
        /// Items are paths: "Drive" has the children "Drive/Motor" and "Drive/IO".
        /// </summary>
        private class PathModel : ITreeModel
        {
            public readonly List<string> Items = new List<string> { "Drive", "Drive/Motor", "Drive/Motor/Feedback", "Drive/IO", "Comms" };

            public event EventHandler OnTreeListInitialised { add { } remove { } }

            public void TreeListInitialised()
            {
            }

            public IEnumerable GetChildren(object parent)
            {
                // The root passes null, so its prefix is empty and its children are the items with
                // no slash; for "Drive" the prefix is "Drive/".
                string prefix = parent == null ? string.Empty : parent + "/";
                // An item is a direct child when it starts with the prefix and has no further
                // slash after it: "Drive/Motor" is a child of "Drive", but "Drive/Motor/Feedback"
                // is not.
                return this.Items.Where(i => i.StartsWith(prefix) && i.IndexOf('/', prefix.Length) < 0).ToList();
            }

            public IEnumerable GetChildrenSorted(object parent, string propertyName, ListSortDirection sortDirection)
            {
                return this.GetChildren(parent);
            }

            public bool HasChildren(object parent)
            {
                return this.GetChildren(parent).Cast<object>().Any();
            }
        }

        private static string[] Shown(ObservableCollectionAdv<TreeNode> rows)
        {
            // new string(' ', Level) needs a Level of 0 or more, which holds because the root, at
            // -1, never enters the rows.
            return rows.Select(r => new string(' ', r.Level) + r.Item).ToArray();
        }

        private static TreeNode Row(ObservableCollectionAdv<TreeNode> rows, string item)
        {
            return rows.Single(r => (string)r.Item == item);
        }

        [Fact]
        public void ExpandingAndCollapsingMovesRowsBelowTheNode()
        {
            ObservableCollectionAdv<TreeNode> rows = new ObservableCollectionAdv<TreeNode>();
            TreeNode root = new TreeNode(new PathModel(), rows);

            root.IsExpanded = true;
            Assert.Equal(new[] { "Drive", "Comms" }, Shown(rows));
            Assert.True(Row(rows, "Drive").IsExpandable);
            Assert.False(Row(rows, "Comms").IsExpandable);

            Row(rows, "Drive").IsExpanded = true;
            Assert.Equal(new[] { "Drive", " Drive/Motor", " Drive/IO", "Comms" }, Shown(rows));

            Row(rows, "Drive/Motor").IsExpanded = true;
            Assert.Equal(new[] { "Drive", " Drive/Motor", "  Drive/Motor/Feedback", " Drive/IO", "Comms" }, Shown(rows));

            // Collapsing "Drive" removes every following row deeper than it, including the
            // Feedback grandchild.
            Row(rows, "Drive").IsExpanded = false;
            Assert.Equal(new[] { "Drive", "Comms" }, Shown(rows));

            // Drive/Motor kept its expanded flag while hidden, so re-expanding Drive brings its
            // Feedback row back as well.
            Row(rows, "Drive").IsExpanded = true;
            Assert.Equal(new[] { "Drive", " Drive/Motor", "  Drive/Motor/Feedback", " Drive/IO", "Comms" }, Shown(rows));
        }

        [Fact]
        public void NodeThatIsNotShownOnlyKeepsTheFlag()
        {
            ObservableCollectionAdv<TreeNode> rows = new ObservableCollectionAdv<TreeNode>();
            TreeNode root = new TreeNode(new PathModel(), rows);
            root.IsExpanded = true;
            TreeNode drive = Row(rows, "Drive");
            drive.IsExpanded = true;
            TreeNode motor = Row(rows, "Drive/Motor");
            drive.IsExpanded = false;
            List<string> changed = new List<string>();
            motor.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Motor's parent is collapsed, so the event fires but no rows are inserted.
            motor.IsExpanded = true;

            Assert.Equal(new[] { "IsExpanded" }, changed);
            Assert.Equal(new[] { "Drive", "Comms" }, Shown(rows));
        }

        [Fact]
        public void ReexpandingTheRootReadsTheModelAgainKeepingExpandedItems()
        {
            PathModel model = new PathModel();
            ObservableCollectionAdv<TreeNode> rows = new ObservableCollectionAdv<TreeNode>();
            TreeNode root = new TreeNode(model, rows);
            root.IsExpanded = true;
            Row(rows, "Drive").IsExpanded = true;

            model.Items.Add("Drive/Trace");
            model.Items.Remove("Comms");
            // Collapsing the root empties the rows; expanding it again re-reads the model and
            // keeps the expanded Drive node, so its children, now including Drive/Trace, come back
            // while Comms is gone.
            root.IsExpanded = false;
            Assert.Empty(rows);
            root.IsExpanded = true;

            Assert.Equal(new[] { "Drive", " Drive/Motor", " Drive/IO", " Drive/Trace" }, Shown(rows));
        }
    }
}
