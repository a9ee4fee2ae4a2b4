// Stand-in for the Gateway server's administration data, which can't be had. The users, teams and
// passwords are the ones the Gateway service (GatewayService) keeps for the clients; this store
// adds what only the administration has (role, mail address, salt of each user: admin.xml in the
// data folder), the signed-in sessions of the configuration tool, and the restore points
// (backups/<time>/), each a copy of the files in the data folder (gateway.bin and admin.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using Remoting = GalreTia.Gateway.Contracts.Remoting;

namespace GatewayServer
{
    public class AdminStore
    {
        [DataContract(Namespace = AdminService.DataNamespace)]
        private class Extra
        {
            [DataMember] public UserRole Role;
            [DataMember] public string Email;
            [DataMember] public byte[] Salt;
        }

        public const string FactoryAdministrator = "Administrator";
        private const string BackupFile = "backup.xml";
        private readonly object _lock = new object();
        private readonly Dictionary<Guid, Guid> _sessions = new Dictionary<Guid, Guid>();
        private readonly GatewayService _gateway;
        private Dictionary<Guid, Extra> _extras;

        public string Folder => _gateway.Folder;
        private string DataFile => Path.Combine(Folder, "admin.xml");
        private string BackupFolder => Path.Combine(Folder, "backups");

        /// <summary>
        /// A folder without administration data gets the user Administrator (without a password)
        /// and keeps this state as the factory restore point.
        /// </summary>
        public AdminStore(GatewayService gateway)
        {
            _gateway = gateway;
            Directory.CreateDirectory(BackupFolder);
            if (File.Exists(DataFile))
                _extras = Read<Dictionary<Guid, Extra>>(DataFile);
            else
            {
                _extras = new Dictionary<Guid, Extra>();
                AddUser(FactoryAdministrator, null, UserRole.Administrator);
                Snapshot(new DatabaseBackup { Name = Text("Factory settings"), Description = Text(""), BackupType = DatabaseBackupType.Factory, RetainIndefinitely = true });
            }
        }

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

        private void Save() => Write(DataFile, _extras);

        /// <summary>
        /// The Gateway service's users and teams with the administration's part; a user the
        /// administration has not seen yet is a subscriber.
        /// </summary>
        public UsersAndTeamsInfo UsersAndTeams
        {
            get
            {
                lock (_lock)
                    return _gateway.Data(false, (users, teams, passwords) => new UsersAndTeamsInfo
                    {
                        Users = users.Select(ToInfo).ToList(),
                        Teams = teams.Select(t => new TeamInfo
                        {
                            ID = t.ID,
                            Name = t.Name,
                            Members = t.Members.Select(m => new TeamMemberInfo { UserID = m.UserID, Role = (TeamMemberRole)Enum.Parse(typeof(TeamMemberRole), m.Role.ToString()) }).ToList()
                        }).ToList()
                    });
            }
        }

        private UserInfo ToInfo(Remoting.User user)
        {
            Extra extra;
            if (!_extras.TryGetValue(user.ID, out extra))
                _extras[user.ID] = extra = new Extra { Role = UserRole.Subscriber, Email = "", Salt = SaltedString.GetNewSalt() };
            var c = user.Color ?? new GalreTia.UBSM.Visualisation.Color();
            return new UserInfo
            {
                ID = user.ID, UserName = user.UserName, Department = user.Department, LastLogin = user.LastLogin,
                Email = extra.Email, Role = extra.Role, Salt = extra.Salt,
                Background = new Color { Alpha = (byte)c.Alpha, Red = (byte)c.R, Green = (byte)c.G, Blue = (byte)c.B }
            };
        }

        /// <summary>
        /// Adds a user to the Gateway service (with a password when one is given, in its first
        /// team) and gives it its role and mail address.
        /// </summary>
        public UserInfo AddUser(string name, string password, UserRole role, string email = "")
        {
            lock (_lock)
            {
                byte[] salt = SaltedString.GetNewSalt();
                _gateway.AddUser(name, password, salt);
                var user = _gateway.Data(false, (users, teams, passwords) => users.First(u => u.UserName == name));
                _extras[user.ID] = new Extra { Role = role, Email = email, Salt = salt };
                Save();
                return ToInfo(user);
            }
        }

        public UserInfo FindUser(Func<UserInfo, bool> match) => UsersAndTeams.Users.FirstOrDefault(match);

        public bool HasPassword(UserInfo user) => _gateway.Data(false, (users, teams, passwords) => passwords.ContainsKey(user.UserName));

        /// <summary>
        /// A user without a password signs in with any password.
        /// </summary>
        public bool CheckPassword(UserInfo user, string password)
        {
            return _gateway.Data(false, (users, teams, passwords) =>
            {
                string expected;
                return !passwords.TryGetValue(user.UserName, out expected) || GatewayService.PasswordMatches(expected, password);
            });
        }

        /// <summary>
        /// Gives the user a new random password (kept salted with the user's salt) and returns it.
        /// </summary>
        public string NewPassword(UserInfo user)
        {
            string password = Guid.NewGuid().ToString("N").Substring(0, 10);
            _gateway.Data(true, (users, teams, passwords) => passwords[user.UserName] = GatewayService.Hash(password, user.Salt));
            return password;
        }

        /// <summary>
        /// Takes the users and teams as the tool sends them: those not sent are removed, the others
        /// added or changed; the new passwords (salted hashes by user ID) replace the old ones,
        /// which stay with their users through a change of name.
        /// </summary>
        public void Update(UsersAndTeamsInfo data, Dictionary<Guid, string> newPasswords)
        {
            lock (_lock)
            {
                _gateway.Data(true, (users, teams, passwords) =>
                {
                    var old = users.ToDictionary(u => u.ID);
                    var oldPasswords = users.Where(u => passwords.ContainsKey(u.UserName)).ToDictionary(u => u.ID, u => passwords[u.UserName]);
                    users.Clear();
                    passwords.Clear();
                    foreach (var info in data.Users)
                    {
                        Remoting.User user;
                        if (!old.TryGetValue(info.ID, out user))
                            user = new Remoting.User { ID = info.ID, DisplayName = info.UserName, LastLogin = info.LastLogin };
                        user.UserName = info.UserName;
                        user.Department = info.Department;
                        user.Color = new GalreTia.UBSM.Visualisation.Color { Alpha = info.Background.Alpha, R = info.Background.Red, G = info.Background.Green, B = info.Background.Blue };
                        users.Add(user);
                        string password;
                        if (newPasswords.TryGetValue(info.ID, out password) || oldPasswords.TryGetValue(info.ID, out password))
                            passwords[info.UserName] = password;
                        _extras[info.ID] = new Extra { Role = info.Role, Email = info.Email, Salt = info.Salt };
                    }
                    teams.Clear();
                    teams.AddRange(data.Teams.Select(t => new Remoting.Team
                    {
                        ID = t.ID,
                        Name = t.Name,
                        Members = t.Members.Select(m => new Remoting.TeamMember { UserID = m.UserID, Role = (Remoting.MemberRole)Enum.Parse(typeof(Remoting.MemberRole), m.Role.ToString()) }).ToList()
                    }));
                    return true;
                });
                Save();
            }
        }

        public Guid OpenSession(UserInfo user)
        {
            lock (_lock)
            {
                var token = Guid.NewGuid();
                _sessions[token] = user.ID;
                _gateway.Data(true, (users, teams, passwords) => users.First(u => u.ID == user.ID).LastLogin = DateTime.UtcNow);
                return token;
            }
        }

        public void CloseSession(Guid token)
        {
            lock (_lock) _sessions.Remove(token);
        }

        /// <summary>
        /// The signed-in user of a session; an unknown token, or a user no longer there, throws.
        /// </summary>
        public UserInfo SessionUser(Guid token)
        {
            Guid id;
            lock (_lock)
                if (!_sessions.TryGetValue(token, out id))
                    id = Guid.Empty;
            var user = FindUser(u => u.ID == id);
            if (user == null)
                throw new UnauthorizedAccessException("The session is not signed in");
            return user;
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
        /// Puts the files of a restore point back into the data folder, and the Gateway service
        /// reads them again; sessions of users that the restored data no longer holds end.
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
                _extras = Read<Dictionary<Guid, Extra>>(DataFile);
                _gateway.Reload();
            }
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
