using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls {
	/// <summary>
	/// A ListView whose rows are MonitorListViewItems. A row prepared for an IHasVisibleOnScreen
	/// item flags it visible; the row clears the flag again when it hides or is recycled.
	/// </summary>
	public class MonitoringListView : ListView {
		protected override DependencyObject GetContainerForItemOverride () {
			return new MonitorListViewItem ();
		}

		protected override bool IsItemItsOwnContainerOverride ( object item ) {
			return item is MonitorListViewItem;
		}

		protected override void PrepareContainerForItemOverride ( DependencyObject element, object item ) {
			base.PrepareContainerForItemOverride ( element, item );

			IHasVisibleOnScreen visibleItem = item as IHasVisibleOnScreen;
			if ( visibleItem != null ) {
				visibleItem.VisibleOnScreen = true;
			}
		}
	}
}
