using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls
{
    public class IecStringTextBlock : TextBlock
    {
        public static readonly DependencyProperty ValueProperty;

        static IecStringTextBlock()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(IecStringTextBlock),
                new PropertyMetadata(null, OnValueChanged));
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public IecStringTextBlock()
            : base()
        {
        }

        /// <summary>
        /// Shows the value with single quotes stripped from both ends, for example 'ABC' becomes
        /// ABC. A null value shows as empty text.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                IecStringTextBlock iecStringTextBlock = d as IecStringTextBlock;
                // Trim removes every leading and trailing quote, not just one pair.
                iecStringTextBlock.Text = (iecStringTextBlock.Value ?? string.Empty).ToString().Trim(new char[] { '\'' });
            }
            catch
            {
            }
        }
    }
}
