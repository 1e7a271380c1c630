using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Seldelio.Common.WpfCustomControls {
	public class SelectAllOnFocusTextBox : TextBox {
		public SelectAllOnFocusTextBox () {
			this.PreviewMouseDown += new MouseButtonEventHandler ( SelectAllOnFocusTextBox_PreviewMouseDown );
			this.GotKeyboardFocus += new KeyboardFocusChangedEventHandler ( SelectAllOnFocusTextBox_GotKeyboardFocus );
		}

		static SelectAllOnFocusTextBox () {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata ( typeof ( SelectAllOnFocusTextBox ),
				new FrameworkPropertyMetadata ( typeof ( SelectAllOnFocusTextBox ) ) );
		}

		private void SelectAllOnFocusTextBox_GotKeyboardFocus ( object sender, KeyboardFocusChangedEventArgs e ) {
			SelectAllText ();
			e.Handled = true;
		}

		/// <summary>
		/// Handling the mouse down that focuses the box stops the click from placing the caret,
		/// which would undo the selection. Clicks in a focused box place the caret as usual.
		/// </summary>
		private void SelectAllOnFocusTextBox_PreviewMouseDown ( object sender, MouseButtonEventArgs e ) {
			if ( !this.IsFocused ) {
				SelectAllText ();
				e.Handled = true;
			}
		}

		private void SelectAllText () {
			// Focus first, because raising GotKeyboardFocus here selects all again before this
			// SelectAll runs.
			if ( !this.IsFocused ) {
				this.Focus ();
				this.SelectAll ();
			} else {
				this.SelectAll ();
			}
		}
	}
}
