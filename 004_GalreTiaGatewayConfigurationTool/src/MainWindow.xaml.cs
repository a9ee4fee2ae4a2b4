using System;
using System.Windows;
using System.Windows.Threading;
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using GalreTia.Instrumentation;
using GalreTia.MVVM.Services;
using MessageBoxButton = GalreTia.MVVM.Services.MessageBoxButton;
using MessageBoxImage = GalreTia.MVVM.Services.MessageBoxImage;

namespace GalreTia.Gateway.ConfigurationTool
{
    /// <summary>
    /// The main window: the gateway screen and the database screens, with Save, Undo and Redo of
    /// the users and teams. It asks the server for its state every few seconds and fetches the user
    /// names to sign in with and the database instance.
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

        /// <summary>
        /// Saves the users and teams to the server; refused while a user's two new passwords differ.
        /// </summary>
        private async void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!await Model.Model.Instance.SaveUsersAndTeams())
                    Provider.Messenger.Show("Save", Admin.PasswordsNotTheSame, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                Model.Model.Instance.Logger.ErrorOrSkip(ex);
                Provider.Messenger.Show("Exception", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Undo_Click(object sender, RoutedEventArgs e)
        {
            if (Model.Model.Instance.UndoRedoUsersAndTeams.CanUndo)
                Model.Model.Instance.UndoRedoUsersAndTeams.ExecuteUndo();
        }

        private void Redo_Click(object sender, RoutedEventArgs e)
        {
            if (Model.Model.Instance.UndoRedoUsersAndTeams.CanRedo)
                Model.Model.Instance.UndoRedoUsersAndTeams.ExecuteRedo();
        }
    }
}
