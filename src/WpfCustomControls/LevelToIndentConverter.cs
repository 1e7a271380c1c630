using System;
using System.Windows.Data;
using System.Windows;

namespace Seldelio.Common.WpfCustomControls
{
    internal class LevelToIndentConverter : IValueConverter
    {
        const double IndentSize = 19.0;

        // This converter is used to apply an indent to the expanded and collapsed images in the
        // Expander column of the GridView. 
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // The level must be a boxed int. For example, level 2 gives a left margin of 38; a
            // negative level gives a negative margin.
            return new Thickness((int)o * IndentSize, 0, 0, 0);
        }

        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
