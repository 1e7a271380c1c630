/*
 * A GridView whose default style is looked up under the MonitoringListView type key.
 */
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls {
	public class MyGridView : GridView {
		protected override object DefaultStyleKey {
			get { return typeof ( MonitoringListView ); }
		}
	}
}
