using System;
using System.Windows;
using System.Windows.Threading;
using GalreTia.Gateway.ConfigurationTool.ViewModel;

namespace GalreTia.Gateway.ConfigurationTool
{
    /// <summary>
    /// The main window: the gateway screen and the database screens. It asks the server for its
    /// state every few seconds and fetches the user names to sign in with and the database instance.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly DispatcherTimer _poll = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var gateway = (GatewayVM)gatewayCtrl.DataContext;
            _poll.Tick += (s, a) => gateway.RefreshCommand.Execute(null);
            gateway.RefreshCommand.Execute(null);
            _poll.Start();
            ((SignInVM)databaseCtrl.signInCtrl.DataContext).RefreshUserNamesCommand.Execute(null);
            ((SettingsVM)databaseCtrl.settingsCtrl.DataContext).RefreshInstanceCommand.Execute(null);
        }
    }
}
