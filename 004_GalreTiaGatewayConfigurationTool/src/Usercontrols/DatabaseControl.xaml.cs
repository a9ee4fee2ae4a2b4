/*
 * Loads the control's XAML-defined content and passes any exception from that load to the shared
 * model's logger, so construction returns normally even when loading fails.
 */
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Instrumentation;
using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols
{
    /// <summary>
    /// Interaction logic for DatabaseControl.xaml
    /// </summary>
    public partial class DatabaseControl : UserControl
    {
        public DatabaseControl()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                Model.Model.Instance.Logger.ErrorOrSkip(ex);
            }
        }
    }
}
