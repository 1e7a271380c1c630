/*
 * A TextBox that holds an uppercase hex number with no prefix. Each text change, while handling is
 * on, is parsed as hex, checked against a cap and written back in normalized form. On the first
 * Loaded, the cap is read from the digit count in the Text binding's StringFormat, and then the
 * current text is normalized once. The handleTextChanged flag keeps the control's own write-back
 * from re-entering, and it is off from focus loss until the next focus. Clicking an unfocused box
 * focuses it and selects all, and gaining focus sets IsSelected to true.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Seldelio.Common.WpfCustomControls
{
    /// <summary>
    ///     Example usage
    ///     <nyg:HexEntryTextBox
    ///         IsSelected="{Binding IsCurrentCharSelected, Mode=TwoWay}"
    ///         Text="{Binding CharIdx_Display, StringFormat=X2}" />
    ///     setup for Hex + text
    /// </summary>
    public class HexEntryTextBox : TextBox
    {
        /// <summary>
        /// ErrorMessage and HasError are only stored and read through their wrappers; nothing here
        /// sets them.
        /// </summary>
        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.RegisterAttached("ErrorMessage", typeof(string), typeof(HexEntryTextBox));

        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.RegisterAttached("HasError", typeof(bool), typeof(HexEntryTextBox));


        /// <summary>
        /// The code here only ever sets this to true, in the GotFocus handler.
        /// </summary>
        public static DependencyProperty IsSelectedDependencyProperty =
            DependencyProperty.Register("IsSelected",
                typeof(bool),
                typeof(HexEntryTextBox));

        /// <summary>
        /// Gates TextChanged: off while SetHexValue writes its own text, and off after focus loss
        /// until focus returns.
        /// </summary>
        private bool handleTextChanged = true;
        /// <summary>
        /// Loaded can fire again when the control is re-added, so this keeps the cap lookup and
        /// first normalization to a single run.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Stays at uint.MaxValue when there is no binding or no "X" format.
        /// </summary>
        private uint maxValue = uint.MaxValue;

        public HexEntryTextBox()
        {
            Loaded += HexEntryTextBox_Loaded;
            GotFocus += HexEntryTextBox_GotFocus;
            LostFocus += HexEntryTextBox_LostFocus;
            PreviewMouseDown += HexEntryTextBox_PreviewMouseDown;
            TextChanged += HexEntryTextBox_TextChanged;
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedDependencyProperty); }
            set { SetValue(IsSelectedDependencyProperty, value); }
        }

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
            set { SetValue(HasErrorProperty, value); }
        }

        private void HexEntryTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (handleTextChanged)
                SetHexValue();
        }

        private void HexEntryTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (!initialized)
            {
                GetMaxValue();
                SetHexValue();
                initialized = true;
            }
        }

        /// <summary>
        /// A binding with no StringFormat, or one without "X" followed by digits, leaves the cap
        /// unchanged.
        /// </summary>
        private void GetMaxValue()
        {
            BindingExpression bindingExpression = GetBindingExpression(TextProperty);
            if (bindingExpression == null)
                return;
            string text = bindingExpression.ParentBinding.StringFormat;
            if (text == null)
                return;
            Match match = System.Text.RegularExpressions.Regex.Match(text, "X(\\d+)");
            if (match.Success)
            {
                var length = int.Parse(match.Groups[1].Value);
                // The cap is the largest value that fits the digit count, e.g. "X2" or "{0:X2}"
                // gives 16^2 - 1 = 255.
                maxValue = (uint)(Math.Pow(16, length) - 1);
            }
        }

        private void HexEntryTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            handleTextChanged = false;
        }

        /// <summary>
        /// Last accepted value, starting at 0, and shown again whenever new input exceeds the cap.
        /// </summary>
        private uint hexValue = 0;

        private void SetHexValue()
        {
            string hexString = string.Empty;
            try
            {
                hexString = GetValue(TextProperty).ToString();

                // Strip out "0x" or "0X" or "16#"
                hexString = hexString.Replace("0x", "");
                hexString = hexString.Replace("0X", "");
                hexString = hexString.Replace("16#", "");

                // Switched off before SetCurrentValue, because that write raises TextChanged
                // again.
                handleTextChanged = false;
                // A failed parse yields 0, which always passes the check, so unreadable text
                // becomes 0. A value above maxValue keeps the previous one.
                uint.TryParse(hexString, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out uint newValue);
                if (newValue <= maxValue)
                    hexValue = newValue;

                // SetCurrentValue changes the shown text without removing the binding. For
                // example, "0x1f" is stripped to "1f", parsed as 31 and shown as "1F". With an X2
                // cap of 255, "1FF" is 511, so the box keeps showing "1F".
                SetCurrentValue(TextProperty, hexValue.ToString("X"));

                // Moves the caret to the end so typing continues after the normalized digits.
                SelectionStart = Text.Length;
            }
            catch
            {
            }
            finally
            {
                // Restored in finally so handling resumes even when reading or writing the text
                // throws.
                handleTextChanged = true;
            }
        }

        private void HexEntryTextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The first click on an unfocused box selects all of its text, and marking the event
            // handled keeps the box's own click handling from running.
            if (!IsFocused)
            {
                Focus();
                SelectAll();
                e.Handled = true;
            }
        }

        private void HexEntryTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SetValue(IsSelectedDependencyProperty, true);
            // Turns normalization back on after LostFocus turned it off.
            handleTextChanged = true;
        }

        private CultureInfo provider = new CultureInfo("en-US");
    }
}
