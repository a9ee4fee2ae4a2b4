/*
 * Drives the sign-in screen on top of the shared Model. The user name and password live in
 * Model.Clients.Credentials, and signing in goes through Model.TryLoginAsync and then, on success,
 * Model.RefreshDB. The user-name list and the password reset call the gateway service directly,
 * and all three commands report failure through the model's LoginException. The view learns of
 * that error and of the signed-in state only by relaying the model's change notice for
 * LoginException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// View model of the sign-in screen: the user names to choose from, signing in, and asking
    /// for a new password by mail. A failure is shown through <see cref="LoginException"/>.
    /// </summary>
    public class SignInVM : ViewModelBase
    {
        /// <summary>
        /// Empty until RefreshUserNamesCommand succeeds; a failed refresh keeps the previous list.
        /// </summary>
        private List<string> _names = new List<string>();
        private bool _forgotVisible;
        private IAsyncCommand _logincmd;
        private IAsyncCommand _namescmd;
        private IAsyncCommand _resetcmd;

        public List<string> UserNames
        {
            get { return _names; }
            private set { _names = value; OnPropertyChanged(nameof(UserNames)); }
        }

        public string UserName
        {
            // No field of its own, because TryLoginAsync reads the name from these same
            // credentials.
            get { return Model.Clients.Credentials.UserName; }
            set { Model.Clients.Credentials.UserName = value; OnPropertyChanged(nameof(UserName)); }
        }

        /// <summary>
        /// The mail address a new password is sent to.
        /// </summary>
        public string Email { get; set; }

        public Exception LoginException
        {
            get { return Model.LoginException; }
            set { Model.LoginException = value; }
        }

        /// <summary>
        /// TryLoginAsync leaves Token at Guid.Empty after a failure, so this stays false until a
        /// sign-in succeeds.
        /// </summary>
        public bool IsSignedIn => Model.Clients.Token != Guid.Empty;

        public bool ForgotPasswordBoxVisible
        {
            get { return _forgotVisible; }
            set { _forgotVisible = value; OnPropertyChanged(nameof(ForgotPasswordBoxVisible)); }
        }

        /// <summary>
        /// Signs in and, when that succeeds, loads the users, teams and restore points.
        /// </summary>
        public IAsyncCommand LoginCommand => _logincmd ?? (_logincmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            // Exceptions from RefreshDB after a successful sign-in are not turned into
            // LoginException here; they reach the command itself.
            bool ok = await Model.TryLoginAsync();
            if (ok)
                await Model.RefreshDB();
            return ok;
        }));

        public IAsyncCommand RefreshUserNamesCommand => _namescmd ?? (_namescmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            try
            {
                UserNames = await Task.Run(() => Model.Clients.Gateway(c => c.GetAllUserNames()));
                return true;
            }
            catch (Exception ex)
            {
                // Goes to the model, whose change notice also raises IsSignedIn even though the
                // token is untouched.
                LoginException = ex;
                return false;
            }
        }));

        /// <summary>
        /// The command can run only while Email holds non-blank text. ResetPassword may fail with a
        /// RequestFault, which lands in LoginException like any other error.
        /// </summary>
        public IAsyncCommand ResetPasswordCommand => _resetcmd ?? (_resetcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            try
            {
                // Read once here so the address that is sent cannot change while the call runs.
                string email = Email;
                await Task.Run(() => Model.Clients.Gateway(c => { c.ResetPassword(email); return true; }));
                return true;
            }
            catch (Exception ex)
            {
                LoginException = ex;
                return false;
            }
        }, p => !string.IsNullOrWhiteSpace(Email)));

        protected override void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ModelPropertyChanged(sender, e);
            // Every sign-in sets the exception, so the signed-in state is announced with it.
            if (e.PropertyName == nameof(Model.LoginException))
            {
                OnPropertyChanged(nameof(LoginException));
                OnPropertyChanged(nameof(IsSignedIn));
            }
        }

        public string LoginString => Login.SignIn;
        public string CancelString => Login.Cancel;
        public string UserNameString => Login.UserName;
        public string PasswordString => Login.Password;
        public string ForgotPasswordString => Login.ForgotPassword;
        public string PasswordSentString => Login.PasswordSent;
    }
}
