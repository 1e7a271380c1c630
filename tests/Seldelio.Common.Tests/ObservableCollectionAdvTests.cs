/*
 * Checks that InsertRange and RemoveRange of ObservableCollectionAdv change several items at once
 * while raising one Count, one Item[] and one Reset notification, and that a removal running past
 * the end throws before anything changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Seldelio.Common.WpfCustomControls;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class ObservableCollectionAdvTests
    {
        [Fact]
        public void RangeEditsRaiseOneResetEach()
        {
            ObservableCollectionAdv<int> collection = new ObservableCollectionAdv<int> { 1, 5 };
            List<string> events = new List<string>();
            collection.CollectionChanged += (sender, e) => events.Add(e.Action.ToString());
            ((INotifyPropertyChanged)collection).PropertyChanged += (sender, e) => events.Add(e.PropertyName);

            collection.InsertRange(1, new[] { 2, 3, 4 });
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, collection);
            Assert.Equal(new[] { "Count", "Item[]", "Reset" }, events);

            events.Clear();
            collection.RemoveRange(0, 2);
            Assert.Equal(new[] { 3, 4, 5 }, collection);
            Assert.Equal(new[] { "Count", "Item[]", "Reset" }, events);

            events.Clear();
            // Removing two items from index 2 of the three-item list 3, 4, 5 runs past the end, so
            // it throws ArgumentException, leaves the items as they were and raises no events.
            Assert.Throws<ArgumentException>(() => collection.RemoveRange(2, 2));
            Assert.Equal(new[] { 3, 4, 5 }, collection);
            Assert.Empty(events);
        }
    }
}
