using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.Data;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.Instrumentation;
using GalreTia.MVVM;
using GalreTia.MVVM.Services;
using GalreTia.UBSM;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
    /// <summary>
    /// The tool's model, shared by all view models: the connection to the Gateway server, the
    /// users and teams being edited with their undo history, and the server's restore points.
    /// </summary>
    public class Model : Notifier
    {
        private static Model _instance;

        /// <summary>
        /// The users and teams as the server last gave or took them, to tell what has changed.
        /// </summary>
        private UsersAndTeamsInfo _saved;
        private List<AdminRef.DatabaseBackup> _savedBackups = new List<AdminRef.DatabaseBackup>();
        private GalreTia.MVVM.Language _language;
        private bool _resetting;
        private Exception _loginException;

        public static Model Instance => _instance ?? (_instance = new Model());

        private Model()
        {
            Logger = new GalreTia.Instrumentation.Log4Net.Logger(log4net.LogManager.GetLogger(typeof(Model)).Logger);
            UsersAndTeams = new UsersAndTeams();
            _saved = (UsersAndTeamsInfo)UsersAndTeams.Data.Clone();
            UndoRedoUsersAndTeams = new UndoRedoEngine<UsersAndTeamsInfo>(UsersAndTeams);
        }

        public ILogger Logger { get; }
        public Clients Clients { get; } = new Clients();
        public UsersAndTeams UsersAndTeams { get; }
        public UndoRedoEngine<UsersAndTeamsInfo> UndoRedoUsersAndTeams { get; }
        public RestorePoints RestorePoints { get; } = new RestorePoints();

        public GalreTia.MVVM.Language CurrentLanguage
        {
            get { return _language; }
            set { _language = value; OnPropertyChanged(nameof(CurrentLanguage)); }
        }

        /// <summary>
        /// Set while the databases are being restored or reset.
        /// </summary>
        public bool ResettingDatabases
        {
            get { return _resetting; }
            set { _resetting = value; OnPropertyChanged(nameof(ResettingDatabases)); }
        }

        /// <summary>
        /// Why the last sign-in failed; null when it succeeded.
        /// </summary>
        public Exception LoginException
        {
            get { return _loginException; }
            set { _loginException = value; OnPropertyChanged(nameof(LoginException)); }
        }

        public bool HasChanged(User user) => !_saved.Users.Any(u => Contract.Same(u, user.Data));
        public bool HasChanged(Team team) => !_saved.Teams.Any(t => Contract.Same(t, team.Data));
        public bool HasChanged(Library.DatabaseBackup backup) => !_savedBackups.Any(b => Contract.Same(b, backup.Data));

        public bool IsNewUser(User user) => _saved.Users.All(u => u.ID != user.ID);

        /// <summary>
        /// Whether the server holds a password for the user, which signing in then needs.
        /// </summary>
        public bool PasswordNeeded(string userName) => Clients.Admin(c => c.PasswordNeeded(Clients.Token, userName));

        /// <summary>
        /// Users whose new password and its confirmation differ.
        /// </summary>
        public IEnumerable<User> UsersWithInvalidPassword => UsersAndTeams.Users.Where(u => !u.PasswordsAreEqual);

        /// <summary>
        /// Signs in with <see cref="Clients.Credentials"/>; a failure is kept in
        /// <see cref="LoginException"/>.
        /// </summary>
        public Task<bool> TryLoginAsync()
        {
            return Task.Run(() =>
            {
                try
                {
                    string password = ReadPassword();
                    Clients.Token = Clients.Notification(c => c.Login(Clients.Credentials.UserName, password));
                    Clients.IsRunning = true;
                    LoginException = null;
                    return true;
                }
                catch (Exception ex)
                {
                    Clients.Token = Guid.Empty;
                    if (ex is System.ServiceModel.EndpointNotFoundException)
                        Clients.IsRunning = false;
                    LoginException = ex;
                    return false;
                }
            });
        }

        /// <summary>
        /// The password is made plain text only here, for the call that signs in.
        /// </summary>
        private string ReadPassword()
        {
            var secure = Clients.Credentials.SecurePassword;
            if (secure == null) return "";
            IntPtr p = Marshal.SecureStringToGlobalAllocUnicode(secure);
            try { return Marshal.PtrToStringUni(p, secure.Length); }
            finally { Marshal.ZeroFreeGlobalAllocUnicode(p); }
        }

        /// <summary>
        /// Loads the users and teams from the server; the undo history starts again from them.
        /// </summary>
        public Task RefreshUsersAndTeams()
        {
            return Task.Run(() =>
            {
                var data = Clients.Admin(c => c.GetUsersAndTeams(Clients.Token));
                _saved = (UsersAndTeamsInfo)data.Clone();
                Provider.Dispatcher.Invoke(() =>
                {
                    UsersAndTeams.Data = data;
                    UndoRedoUsersAndTeams.Reset();
                    UndoRedoUsersAndTeams.SaveState("Load");
                });
            });
        }

        /// <summary>
        /// Sends the users and teams to the server, with each new password salted with its user's
        /// salt, and loads them back, which makes them the saved state. Refused (false) while a
        /// user's new password and its confirmation differ.
        /// </summary>
        public async Task<bool> SaveUsersAndTeams()
        {
            if (UsersWithInvalidPassword.Any())
                return false;
            var data = (UsersAndTeamsInfo)UsersAndTeams.Data.Clone();
            var passwords = UsersAndTeams.Users.Where(u => !string.IsNullOrEmpty(u.NewPassword))
                .ToDictionary(u => u.ID, u => SaltedString.ConvertByteArrayToString(SaltedString.GetHash(u.NewPassword, u.Salt)));
            await Task.Run(() => Clients.Admin(c => { c.SaveUsersAndTeams(Clients.Token, data, passwords); return true; }));
            await RefreshUsersAndTeams();
            return true;
        }

        public Task RefreshRestorePoints()
        {
            return Task.Run(() =>
            {
                var backups = Clients.Admin(c => c.GetRestorePoints(Clients.Token));
                _savedBackups = backups.Select(b => Contract.Copy(b)).ToList();
                Provider.Dispatcher.Invoke(() =>
                {
                    RestorePoints.Backups.Clear();
                    foreach (var b in backups)
                        RestorePoints.Backups.Add(new Library.DatabaseBackup { Data = b });
                });
            });
        }

        /// <summary>
        /// Reloads everything the tool shows from the server.
        /// </summary>
        public async Task RefreshDB()
        {
            await RefreshUsersAndTeams();
            await RefreshRestorePoints();
        }

        public async Task CreateRestorePointAsync(Library.DatabaseBackup backup)
        {
            await Task.Run(() => Clients.Admin(c => c.CreateRestorePoint(Clients.Token, backup.Data)));
            await RefreshRestorePoints();
        }

        public async Task RestoreDatabaseAsync(Library.DatabaseBackup backup)
        {
            await Task.Run(() => Clients.Admin(c => { c.RestoreDatabase(Clients.Token, backup.Data); return true; }));
            await RefreshDB();
        }

        /// <summary>
        /// Sends the restore points back; the server deletes those marked for deletion.
        /// </summary>
        public async Task SaveRestorePoints()
        {
            var backups = RestorePoints.Backups.Select(b => b.Data).ToList();
            await Task.Run(() => Clients.Admin(c => { c.SaveRestorePoints(Clients.Token, backups); return true; }));
            await RefreshRestorePoints();
        }

        public Task ResetFactoryDatabase()
        {
            return Task.Run(() => Clients.Admin(c => { c.ResetFactoryDatabase(Clients.Token); return true; }));
        }
    }
}
