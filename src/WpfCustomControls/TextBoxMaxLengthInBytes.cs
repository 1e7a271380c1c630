using System.Text;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls
{
    public class TextBoxMaxLengthInBytes : TextBox
    {
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(this.Text);
            if (this.MaxLength > 0 && bytes.Length > this.MaxLength)
            {
                int c = this.CaretIndex;
                // When the text exceeds MaxLength UTF-8 bytes, it is cut to MaxLength bytes.
                // For example, MaxLength 5 and "héllo!" (7 bytes) leave "héll" (5 bytes). Setting
                // Text re-enters this method.
                this.Text = Encoding.UTF8.GetString(bytes, 0, base.MaxLength);
                this.CaretIndex = c;
            }

            base.OnTextChanged(e);
        }
    }
}
