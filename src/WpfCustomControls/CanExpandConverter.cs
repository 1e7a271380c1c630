using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace Seldelio.Common.WpfCustomControls
{
    internal class CanExpandConverter : IValueConverter
    {
        // This converter is used to decide the visibility of the expanded and collapsed image
        // for the Expander column. If the node can't expand then we hide the image - hence the workaroud
        // where we return Visibility.Hidden instead of Visibility.Collapsed.
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)o)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Hidden;
            }
        }

        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
