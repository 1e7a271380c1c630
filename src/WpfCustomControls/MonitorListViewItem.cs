/*
 * A list view item that remembers its bound data object when that object implements
 * IHasVisibleOnScreen, and sets that object's VisibleOnScreen to false when the item is rebound to
 * other data or stops being visible.
 */
using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls {
	public class MonitorListViewItem : ListViewItem {
		private IHasVisibleOnScreen item = null;

		public MonitorListViewItem () {
			this.IsVisibleChanged += new DependencyPropertyChangedEventHandler ( MonitorListViewItem_IsVisibleChanged );
			this.DataContextChanged += new DependencyPropertyChangedEventHandler ( MonitorListViewItem_DataContextChanged );
		}

		private void MonitorListViewItem_DataContextChanged ( object sender,
			DependencyPropertyChangedEventArgs e ) {
			if ( item != null ) {
				item.VisibleOnScreen = false;
			}

			if ( this.DataContext is IHasVisibleOnScreen ) {
				item = this.DataContext as IHasVisibleOnScreen;
			}
		}

		private void MonitorListViewItem_IsVisibleChanged ( object sender, DependencyPropertyChangedEventArgs e ) {
			if ( !this.IsVisible ) {
				if ( item != null ) {
					item.VisibleOnScreen = false;
					// Dropping the reference means a later data context change does not clear the
					// flag a second time.
					item = null;
				}
			}
		}
	}
}
