using System.Windows;

namespace GalreTia.Gateway.ConfigurationTool
{
    /// <summary>
    /// The main window: the gateway screen and the database screens.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
