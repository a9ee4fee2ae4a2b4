// Stand-in for the Gateway server's administration data, which can't be had: the users and teams
// with their password hashes (admin.xml in the data folder), the signed-in sessions, and the
// restore points (backups/<time>/), each a copy of the files in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.UBSM;
using GalreTia.UBSM.General;

namespace GatewayServer
{
    public class AdminStore
    {
        [DataContract(Namespace = AdminService.DataNamespace)]
        private class AdminData
        {
            [DataMember] public UsersAndTeamsInfo UsersAndTeams = new UsersAndTeamsInfo { Users = new List<UserInfo>(), Teams = new List<TeamInfo>() };
            [DataMember] public Dictionary<Guid, byte[]> Passwords = new Dictionary<Guid, byte[]>();
        }

        public const string FactoryAdministrator = "Administrator";
        private const string BackupFile = "backup.xml";
        private readonly object _lock = new object();
        private readonly Dictionary<Guid, Guid> _sessions = new Dictionary<Guid, Guid>();
        private AdminData _data;

        public string Folder { get; }
        private string DataFile => Path.Combine(Folder, "admin.xml");
        private string BackupFolder => Path.Combine(Folder, "backups");

        /// <summary>
        /// A folder without data starts with the factory database, which holds the user
        /// Administrator without a password, and keeps it as the factory restore point.
        /// </summary>
        public AdminStore(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(BackupFolder);
            if (File.Exists(DataFile))
                _data = Read<AdminData>(DataFile);
            else
            {
                _data = new AdminData();
                AddUser(FactoryAdministrator, null, UserRole.Administrator);
                Snapshot(new DatabaseBackup { Name = Text("Factory settings"), Description = Text(""), BackupType = DatabaseBackupType.Factory, RetainIndefinitely = true });
            }
        }

        public UsersAndTeamsInfo UsersAndTeams => _data.UsersAndTeams;

        /// <summary>
        /// Raised when a restore point has been put back into the data folder.
        /// </summary>
        public event EventHandler Restored;

        private static AliasedString Text(string s) => new AliasedString { Default = s, Aliases = new List<KeyStringValue>() };

        private static T Read<T>(string file)
        {
            using (var f = File.OpenRead(file))
                return (T)new DataContractSerializer(typeof(T)).ReadObject(f);
        }

        private static void Write<T>(string file, T item)
        {
            using (var f = File.Create(file))
                new DataContractSerializer(typeof(T)).WriteObject(f, item);
        }

        private void Save() => Write(DataFile, _data);

        /// <summary>
        /// Adds a user (with a password when one is given) and makes it a member of the first team.
        /// </summary>
        public UserInfo AddUser(string name, string password, UserRole role, string email = "")
        {
            lock (_lock)
            {
                var user = new UserInfo { ID = Guid.NewGuid(), UserName = name, Department = "", Email = email, Role = role, Salt = SaltedString.GetNewSalt(), Background = new Color { Alpha = 255 } };
                _data.UsersAndTeams.Users.Add(user);
                SetPassword(user, password);
                if (_data.UsersAndTeams.Teams.Count == 0)
                    _data.UsersAndTeams.Teams.Add(new TeamInfo { ID = Guid.NewGuid(), Name = "Users", Members = new List<TeamMemberInfo>() });
                _data.UsersAndTeams.Teams[0].Members.Add(new TeamMemberInfo { UserID = user.ID, Role = TeamMemberRole.Subscriber });
                Save();
                return user;
            }
        }

        private void SetPassword(UserInfo user, string password)
        {
            if (string.IsNullOrEmpty(password))
                _data.Passwords.Remove(user.ID);
            else
                _data.Passwords[user.ID] = SaltedString.GetHash(password, user.Salt);
        }

        public UserInfo FindUser(Func<UserInfo, bool> match)
        {
            lock (_lock) return _data.UsersAndTeams.Users.FirstOrDefault(match);
        }

        public bool HasPassword(UserInfo user)
        {
            lock (_lock) return _data.Passwords.ContainsKey(user.ID);
        }

        /// <summary>
        /// A user without a password signs in with any password.
        /// </summary>
        public bool CheckPassword(UserInfo user, string password)
        {
            lock (_lock)
            {
                byte[] hash;
                return !_data.Passwords.TryGetValue(user.ID, out hash) || SaltedString.GetHash(password ?? "", user.Salt).SequenceEqual(hash);
            }
        }

        /// <summary>
        /// Gives the user a new random password and returns it.
        /// </summary>
        public string NewPassword(UserInfo user)
        {
            lock (_lock)
            {
                string password = Guid.NewGuid().ToString("N").Substring(0, 10);
                SetPassword(user, password);
                Save();
                return password;
            }
        }

        public Guid OpenSession(UserInfo user)
        {
            lock (_lock)
            {
                var token = Guid.NewGuid();
                _sessions[token] = user.ID;
                user.LastLogin = DateTime.UtcNow;
                Save();
                return token;
            }
        }

        public void CloseSession(Guid token)
        {
            lock (_lock) _sessions.Remove(token);
        }

        /// <summary>
        /// The signed-in user of a session; an unknown token throws.
        /// </summary>
        public UserInfo SessionUser(Guid token)
        {
            lock (_lock)
            {
                Guid id;
                var user = _sessions.TryGetValue(token, out id) ? _data.UsersAndTeams.Users.FirstOrDefault(u => u.ID == id) : null;
                if (user == null)
                    throw new UnauthorizedAccessException("The session is not signed in");
                return user;
            }
        }

        #region Restore points

        private string BackupPath(DateTime time) => Path.Combine(BackupFolder, time.Ticks.ToString());

        public List<DatabaseBackup> Backups()
        {
            lock (_lock)
                return Directory.GetDirectories(BackupFolder).Select(d => Read<DatabaseBackup>(Path.Combine(d, BackupFile))).OrderBy(b => b.TimeStamp).ToList();
        }

        /// <summary>
        /// Copies the files of the data folder into a new restore point.
        /// </summary>
        public DatabaseBackup Snapshot(DatabaseBackup backup)
        {
            lock (_lock)
            {
                backup.TimeStamp = DateTime.UtcNow;
                while (Directory.Exists(BackupPath(backup.TimeStamp)))
                    backup.TimeStamp = backup.TimeStamp.AddTicks(1);
                string dir = BackupPath(backup.TimeStamp);
                Directory.CreateDirectory(dir);
                foreach (var file in Directory.GetFiles(Folder))
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                Write(Path.Combine(dir, BackupFile), backup);
                return backup;
            }
        }

        /// <summary>
        /// Puts the files of a restore point back into the data folder; sessions of users that the
        /// restored data no longer holds end.
        /// </summary>
        public void Restore(DateTime time)
        {
            lock (_lock)
            {
                string dir = BackupPath(time);
                if (!Directory.Exists(dir))
                    throw new ArgumentException("There is no restore point of " + time.ToString("o"));
                foreach (var file in Directory.GetFiles(dir).Where(f => Path.GetFileName(f) != BackupFile))
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)), true);
                _data = Read<AdminData>(DataFile);
            }
            Restored?.Invoke(this, EventArgs.Empty);
        }

        public void RestoreFactory()
        {
            var factory = Backups().FirstOrDefault(b => b.BackupType == DatabaseBackupType.Factory);
            if (factory == null)
                throw new InvalidOperationException("There is no factory restore point");
            Restore(factory.TimeStamp);
        }

        /// <summary>
        /// Takes the names and retention of the given restore points and deletes those marked for
        /// deletion, unless they are to be retained indefinitely.
        /// </summary>
        public void Update(IEnumerable<DatabaseBackup> backups)
        {
            lock (_lock)
            {
                foreach (var backup in backups)
                {
                    string dir = BackupPath(backup.TimeStamp);
                    if (!Directory.Exists(dir))
                        continue;
                    var stored = Read<DatabaseBackup>(Path.Combine(dir, BackupFile));
                    if (backup.DeleteRequested && !stored.RetainIndefinitely)
                    {
                        Directory.Delete(dir, true);
                        continue;
                    }
                    stored.Name = backup.Name;
                    stored.Description = backup.Description;
                    stored.RetainIndefinitely = backup.RetainIndefinitely;
                    Write(Path.Combine(dir, BackupFile), stored);
                }
            }
        }

        #endregion
    }
}
