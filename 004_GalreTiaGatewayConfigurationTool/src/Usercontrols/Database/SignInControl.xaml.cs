using GalreTia.Gateway.ConfigurationTool.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols.Database
{
    /// <summary>
    /// Interaction logic for SignInControl.xaml
    /// </summary>
    public partial class SignInControl : UserControl
    {
        public SignInControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared model's credentials receive the SecureString itself, so the plain password
        /// never passes through this view.
        /// </summary>
        private void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            // We set the password to the credentials. We use SecurePassword instead of Password
            // since the conversion into a plain-text string is only done in the backend.
            // Intellisense gives a warning that assigning PasswordBox.SecurePassword has no effect
            // but this is wrong.
            GalreTia.Gateway.ConfigurationTool.Model.Model.Instance.Clients.Credentials.SecurePassword = txtPass.SecurePassword;
        }

        /// <summary>
        /// Selecting everything on focus lets typing replace an earlier password instead of
        /// appending to it.
        /// </summary>
        private void txtPass_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is PasswordBox pb)
                pb.SelectAll();
        }

        /// <summary>
        /// SelectionChanged can fire while InitializeComponent runs, before the password box
        /// declared after the combo box exists.
        /// </summary>
        private void cmbLogin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // We clean the password box in the view if control is initialized 
            if (txtPass != null)
                txtPass.Password = "";

            // We clean the login error text in the viewmodel
            if (txtError != null)
            {
                // The cast assumes the inherited DataContext is a SignInVM.
                var signInVM = (SignInVM)txtError.DataContext;
                signInVM.LoginException = null;
            }
        }

        private void ResetPasswordButton_Click(object sender, RoutedEventArgs e)
        {
            // Change the password box to a different size
            var signInVM = (GalreTia.Gateway.ConfigurationTool.ViewModel.SignInVM)this.DataContext;
            signInVM.ForgotPasswordBoxVisible = true;
        }

        /// <summary>
        /// The confirm and cancel buttons share this handler and are told apart by IsCancel.
        /// </summary>
        private void ForgotPasswordButton_Click(object sender, RoutedEventArgs e)
        {
            var btnClicked = sender as Button;

            // Change the password box back to original size
            var signInVM = (GalreTia.Gateway.ConfigurationTool.ViewModel.SignInVM)this.DataContext;
            signInVM.ForgotPasswordBoxVisible = false;

            // If cancelled
            if (btnClicked.IsCancel)
            {
                signInVM.LoginException = null;
                return;
            }

            // If we try to reset the password
            if (signInVM.ResetPasswordCommand.CanExecute(null))
                signInVM.ResetPasswordCommand.Execute(null);

            // The sent message is shown through the error text. It is set even when the command
            // could not execute.
            signInVM.LoginException = new Exception(signInVM.PasswordSentString);
        }
    }
}
