using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Seldelio.Common.WpfCustomControls
{
    /// <summary>
    /// Adds bulk edits that raise a single Reset notification instead of one event per item.
    /// </summary>
    public class ObservableCollectionAdv<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Removes the range.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="count">The _count.</param>
        public void RemoveRange(int index, int count)
        {
            // Throws if this is called from a CollectionChanged handler while other handlers are
            // attached.
            this.CheckReentrancy();

            // ObservableCollection's constructors store the items in a List<T>, so this cast
            // relies on that.
            var list = (this.Items as List<T>);

            // An out-of-range index or count throws here, before any notification is raised.
            list.RemoveRange(index, count);

            this.OnReset();
        }

        /// <summary>
        /// Insert a range of elements.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="collection">The collection.</param>
        public void InsertRange(int index, IEnumerable<T> collection)
        {
            this.CheckReentrancy();

            var list = (this.Items as List<T>);

            list.InsertRange(index, collection);

            this.OnReset();
        }

        /// <summary>
        /// Raises OnCollectionChanged and OnPropertyChanged Reset Action.
        /// </summary>
        void OnReset()
        {
            // Bindings listen for these names, so both must be raised alongside the Reset.
            this.OnPropertyChanged("Count");
            this.OnPropertyChanged("Item[]");
            this.OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
