using System.Windows.Controls;

namespace Seldelio.Common
{
    /// <summary>
    /// Interaction logic for SeldelioBlackLogo.xaml
    /// </summary>
    public partial class SeldelioBlackLogo : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the control has no behaviour of its own.
        /// </summary>
        public SeldelioBlackLogo()
        {
            InitializeComponent();
        }
    }
}
