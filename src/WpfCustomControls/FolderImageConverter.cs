using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Seldelio.Common.WpfCustomControls
{
    internal class FolderImageConverter : IValueConverter
    {
        /// <summary>
        /// Returns null for anything that is not a TreeNode. A new BitmapImage is created on every
        /// call, chosen by IsExpanded at that moment. The pack URIs point into the _Seldelio.Common
        /// assembly.
        /// </summary>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage source = null;

            TreeNode node = o as TreeNode;
            if (node != null)
            {
                Uri uri = null;

                if (node.IsExpanded)
                {
                    uri = new Uri("/_Seldelio.Common;component/Resources/FolderOpen.png", UriKind.Relative);
                }
                else
                {
                    uri = new Uri("/_Seldelio.Common;component/Resources/FolderClosed.png", UriKind.Relative);
                }

                source = new BitmapImage(uri);

            }


            return source;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
