/*
 * Code-behind for the database settings view. Its constructor only loads the XAML, and it defines
 * no handlers of its own.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols.Database
{
    /// <summary>
    /// Interaction logic for SettingsControl.xaml
    /// </summary>
    public partial class SettingsControl : UserControl
    {
        public SettingsControl()
        {
            InitializeComponent();
        }
    }
}
