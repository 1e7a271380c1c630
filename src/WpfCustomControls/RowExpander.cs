/*
 * A Control whose look comes from a default style keyed to its own type. It has one bool
 * dependency property, DisableDefaultImage, which is registered as attached and also has an
 * instance wrapper.
 */
using System.Windows;
using System.Windows.Controls;

namespace Seldelio.Common.WpfCustomControls
{
    public class RowExpander : Control
    {
        public static readonly DependencyProperty DisableDefaultImageProperty;

        static RowExpander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RowExpander), new FrameworkPropertyMetadata(typeof(RowExpander)));

            // Null metadata leaves the default at false, the default value of bool.
            DisableDefaultImageProperty = DependencyProperty.RegisterAttached("DisableDefaultImage", typeof(bool), typeof(RowExpander), null);
        }

        public bool DisableDefaultImage
        {
            get
            {
                return (bool)GetValue(DisableDefaultImageProperty);
            }
            set
            {
                SetValue(DisableDefaultImageProperty, value);
            }
        }
    }
}
