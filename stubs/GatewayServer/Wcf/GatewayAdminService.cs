// Stand-in for the Gateway server's admin, gateway and notification services, which can't be had:
// signs administrators in, gives and takes the users and teams, keeps the restore points, sends new
// passwords (into mail/<address>.txt of the data folder, there being no mail server) and stops on
// request, all from the AdminStore's data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef;
using GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;
using GalreTia.WCF;

namespace GatewayServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class GatewayAdminService : ServiceBase, IAdminService, IGatewayService, INotificationService
    {
        private readonly AdminStore _store;
        private readonly WcfHost _host;

        public GatewayAdminService(AdminStore store, WcfHost host) : base(null)
        {
            _store = store;
            _host = host;
        }

        #region Notification

        public Guid Login(string userName, string password) => ServiceRequest(() =>
        {
            var user = _store.FindUser(u => u.UserName == userName);
            AuthenticationProblemType? problem =
                user == null ? AuthenticationProblemType.UserUnknown
                : user.Role == UserRole.Banned ? AuthenticationProblemType.UserBanned
                : !_store.CheckPassword(user, password) ? AuthenticationProblemType.InvalidToken
                : user.Role != UserRole.Administrator ? AuthenticationProblemType.UserUnauthorized
                : (AuthenticationProblemType?)null;
            if (problem != null)
                throw new ServerException<AuthenticationFault>(new AuthenticationFault { Problem = problem.Value, UserName = userName, Message = "Sign-in refused: " + problem }, "Sign-in refused: " + problem);
            return _store.OpenSession(user);
        });

        public void Logout(Guid token) => ServiceRequest(() => _store.CloseSession(token));

        #endregion

        #region Gateway

        public bool Ping() => true;

        public List<string> GetAllUserNames() => ServiceRequest(() => _store.UsersAndTeams.Users.Select(u => u.UserName).ToList());

        public string GetSqlInstanceName() => _store.Folder;

        public void ResetPassword(string email) => ServiceRequest(() =>
        {
            var user = _store.FindUser(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(email));
            if (user == null)
                throw new ServerException<RequestFault>(new RequestFault { ErrorType = RequestErrorType.UnknownMailAddress, Description = "Unknown mail address " + email }, "Unknown mail address " + email);
            string password = _store.NewPassword(user);
            string outbox = Path.Combine(_store.Folder, "mail");
            Directory.CreateDirectory(outbox);
            File.WriteAllText(Path.Combine(outbox, email + ".txt"), "User " + user.UserName + ", your new password: " + password + Environment.NewLine);
        });

        /// <summary>
        /// Answers first, then closes the services.
        /// </summary>
        public void Shutdown() => ServiceRequest(() => { Task.Delay(200).ContinueWith(t => _host.Close()); });

        #endregion

        #region Admin

        public UsersAndTeamsInfo GetUsersAndTeams(Guid token) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            return _store.UsersAndTeams;
        });

        public bool PasswordNeeded(Guid token, string userName) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            var user = _store.FindUser(u => u.UserName == userName);
            return user != null && _store.HasPassword(user);
        });

        public void SaveUsersAndTeams(Guid token, UsersAndTeamsInfo usersAndTeams, Dictionary<Guid, string> passwords) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            _store.Update(usersAndTeams, passwords);
        });

        public List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup> GetRestorePoints(Guid token) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            return _store.Backups();
        });

        public GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup CreateRestorePoint(Guid token, GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup backup) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            return _store.Snapshot(backup);
        });

        public void RestoreDatabase(Guid token, GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup backup) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            _store.Restore(backup.TimeStamp);
        });

        public void SaveRestorePoints(Guid token, List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup> backups) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            _store.Update(backups);
        });

        public void ResetFactoryDatabase(Guid token) => ServiceRequest(() =>
        {
            _store.SessionUser(token);
            _store.RestoreFactory();
        });

        #endregion
    }
}
