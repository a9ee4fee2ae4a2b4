/*
 * Code-behind for the gateway view. Its constructor only loads the XAML, and no handlers are
 * defined here.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols
{
    /// <summary>
    /// Interaction logic for GatewayControl.xaml
    /// </summary>
    public partial class GatewayControl : UserControl
    {
        public GatewayControl()
        {
            InitializeComponent();
        }
    }
}
