using System;
using System.Windows;
using System.Windows.Controls;
using GalreTia.Gateway.ConfigurationTool.ViewModel;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols.Database
{
    /// <summary>
    /// Interaction logic for UsersControl.xaml: the password boxes, which do not bind, give the
    /// selected user its new password and confirmation, and show them again when the view model
    /// asks for it (another user selected).
    /// </summary>
    public partial class UsersControl : UserControl
    {
        private bool _refreshing;

        public UsersControl()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is UsersVM old)
                    old.RefreshPasswordBoxes -= OnRefreshPasswordBoxes;
                if (e.NewValue is UsersVM vm)
                    vm.RefreshPasswordBoxes += OnRefreshPasswordBoxes;
            };
        }

        private void OnRefreshPasswordBoxes(object sender, EventArgs e)
        {
            var user = ((UsersVM)sender).SelectedUser;
            _refreshing = true;
            newPassword.Password = user?.NewPassword ?? "";
            confirmedPassword.Password = user?.ConfirmedPassword ?? "";
            _refreshing = false;
        }

        private void Password_Changed(object sender, RoutedEventArgs e)
        {
            var user = (DataContext as UsersVM)?.SelectedUser;
            if (_refreshing || user == null)
                return;
            user.NewPassword = newPassword.Password;
            user.ConfirmedPassword = confirmedPassword.Password;
        }
    }
}
