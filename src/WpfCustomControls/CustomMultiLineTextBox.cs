using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls
{
    public class CustomMultiLineTextBox : TextBox
    {
        /// <summary>
        /// The default of 1999 is a byte count per line, not a character count.
        /// </summary>
        public static readonly DependencyProperty MaxLineLengthProperty =
            DependencyProperty.Register("MaxLineLength", typeof(int), typeof(CustomMultiLineTextBox),
            new PropertyMetadata(1999));

        //Making a dependency property to bind from xaml [MaxLineLength="50"]
        [CategoryAttribute("MaxLineLength")]
        public int MaxLineLength
        {
            get { return (int)base.GetValue(MaxLineLengthProperty); }
            set { base.SetValue(MaxLineLengthProperty, value); }
        }

        public CustomMultiLineTextBox()
        {
            // Reuses the standard TextBox template, so the control needs no theme style of its
            // own.
            DefaultStyleKey = typeof(TextBox);
            AcceptsReturn = true;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Only the line holding the caret is checked, so a paste that makes other lines too
            // long is not cut back.
            int lineNo = GetLineIndexFromCharacterIndex(this.SelectionStart);
            // Before layout the line index is -1; there is no line to check yet.
            string lineText = (lineNo < 0 ? string.Empty : GetLineText(lineNo)).TrimEnd(Environment.NewLine.ToCharArray());
            byte[] lineBytes = Encoding.UTF8.GetBytes(lineText);
            if (lineBytes.Length > MaxLineLength)
            {
                int oldCaretLocation = this.CaretIndex;
                // Truncates by UTF-8 bytes. The cut moves back to the start of a character, so no
                // partial character is decoded into a longer replacement character.
                int cut = this.MaxLineLength;
                while (cut > 0 && (lineBytes[cut] & 0xC0) == 0x80)
                    cut--;
                lineText = Encoding.UTF8.GetString(lineBytes, 0, cut);
                // Setting Text raises OnTextChanged again. The line is now short, so that nested
                // call ends without cutting again.
                SetLineText(lineNo, lineText);
                //If overflow caused due to newline characters then caret must position below. 
                this.CaretIndex = ((oldCaretLocation - 1) % MaxLineLength == 0) ?
                    oldCaretLocation - 1 : oldCaretLocation;
            }
            base.OnTextChanged(e);
        }

        private void SetLineText(int lineNo, string newLineText)
        {
            string text = string.Empty;
            for (int i = 0; i < this.LineCount; i++)
            {
                if (lineNo != i)
                    text += this.GetLineText(i);
                else
                {
                    // Lines from GetLineText already end with their newline. Only the replaced
                    // line, whose newline was trimmed, gets one added back, and the last line gets
                    // none.
                    text += (newLineText + (i != this.LineCount - 1 ? System.Environment.NewLine : string.Empty));
                }
            }
            this.Text = text;
        }
    }
}
