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
                int caretIndex = this.CaretIndex;
                // When the text exceeds MaxLength UTF-8 bytes, it is cut to MaxLength bytes, less
                // any part of a character at the cut. For example, MaxLength 5 and "héllo!"
                // (7 bytes) leave "héll" (5 bytes), and MaxLength 2 and "hé" leave "h". Setting
                // Text re-enters this method.
                int cut = base.MaxLength;
                while (cut > 0 && (bytes[cut] & 0xC0) == 0x80)
                    cut--;
                this.Text = Encoding.UTF8.GetString(bytes, 0, cut);
                this.CaretIndex = caretIndex;
            }

            base.OnTextChanged(e);
        }
    }
}
