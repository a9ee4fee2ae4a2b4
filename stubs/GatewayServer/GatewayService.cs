// Stand-in for the Gateway server's service, which can't be had: a small working IGalreTiaService.
// It keeps users (their passwords as SaltedString hashes), teams, registered clients, the library
// items with all their versions, section sets and uploaded model packages in a data folder
// (gateway.bin and packages/), answers the client's calls from that data, and sends change
// messages to the other registered clients through their callback sinks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Remoting;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Connections;

namespace GatewayServer
{
    public partial class GatewayService : MarshalByRefObject, IGalreTiaService
    {
        public const string PortName = "GalreTiaServicePipe";
        public const string Url = "ipc://" + PortName + "/RemoteObject.rem";

        [Serializable]
        private class Entry
        {
            public object Definition;
            public object Properties;
            public VersionInformation Info;
        }

        [Serializable]
        private class Package
        {
            public Message Message;
            public Guid SenderClient;
        }

        /// <summary>
        /// Everything kept in the data folder.
        /// </summary>
        [Serializable]
        private class Store
        {
            public List<User> Users = new List<User>();
            public Dictionary<string, string> Passwords = new Dictionary<string, string>();
            public List<Team> Teams = new List<Team>();
            public Dictionary<Guid, Client> Clients = new Dictionary<Guid, Client>();
            public Dictionary<string, Dictionary<Guid, List<Entry>>> Items = new Dictionary<string, Dictionary<Guid, List<Entry>>>();
            public Dictionary<Guid, ItemSet> Sets = new Dictionary<Guid, ItemSet>();
            public Dictionary<Guid, Package> Packages = new Dictionary<Guid, Package>();
        }

        private readonly object _lock = new object();
        private readonly Store _store;
        private readonly Dictionary<Guid, GalreTiaCallbackSink> _sinks = new Dictionary<Guid, GalreTiaCallbackSink>();
        private readonly Dictionary<Guid, Guid> _sessions = new Dictionary<Guid, Guid>();

        public string Folder { get; private set; }

        private string StoreFile { get { return Path.Combine(Folder, "gateway.bin"); } }
        private string PackageFile(Guid id) { return Path.Combine(Folder, "packages", id + ".bin"); }

        public GatewayService(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "packages"));
            if (File.Exists(StoreFile))
                using (var f = File.OpenRead(StoreFile))
                    _store = (Store)new BinaryFormatter().Deserialize(f);
            else
                _store = new Store();
            // Clients registered in an earlier run have no sink any more.
            _store.Clients.Clear();
        }

        /// <summary>
        /// Publishes this service at <see cref="Url"/>.
        /// </summary>
        public void Host()
        {
            Tools.RegisterService(PortName, this);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private void Save()
        {
            using (var f = File.Create(StoreFile))
                new BinaryFormatter().Serialize(f, _store);
        }

        #region Users, clients and sessions

        /// <summary>
        /// Adds a user (with an optional password, kept salted with the given or a new salt) and
        /// makes it a member of the team of all users.
        /// </summary>
        public void AddUser(string name, string password, byte[] salt = null)
        {
            lock (_lock)
            {
                if (_store.Users.Any(u => u.UserName == name))
                    return;
                var user = new User { ID = Guid.NewGuid(), UserName = name, DisplayName = name, Department = "", Color = new GalreTia.UBSM.Visualisation.Color() };
                _store.Users.Add(user);
                if (!string.IsNullOrEmpty(password))
                    _store.Passwords[name] = Hash(password, salt ?? SaltedString.GetNewSalt());
                if (_store.Teams.Count == 0)
                    _store.Teams.Add(new Team { ID = Guid.NewGuid(), Name = "Users", Members = new List<TeamMember>() });
                _store.Teams[0].Members.Add(new TeamMember { UserID = user.ID, Role = _store.Teams[0].Members.Count == 0 ? MemberRole.Administrator : MemberRole.Contributor });
                Save();
            }
        }

        private User SessionUser(Guid clientid)
        {
            Guid userid;
            return _sessions.TryGetValue(clientid, out userid) ? _store.Users.FirstOrDefault(u => u.ID == userid) : null;
        }

        private ConnectionStatus Status(Guid clientid)
        {
            var user = SessionUser(clientid);
            return new ConnectionStatus
            {
                IsOnline = true,
                IsAuthenticated = user != null,
                Current = user,
                Users = new List<User>(_store.Users),
                Teams = new List<Team>(_store.Teams)
            };
        }

        private void CheckRegistered(Guid clientid)
        {
            if (!_store.Clients.ContainsKey(clientid))
                throw new InvalidOperationException("Client " + clientid + " is not registered");
        }

        public void Ping() { }
        public void Heartbeat() { }

        public List<string> GetAllUserNames(Guid clientid)
        {
            lock (_lock) return _store.Users.Select(u => u.UserName).ToList();
        }

        public bool PasswordNeeded(Guid clientid, string name)
        {
            lock (_lock) return _store.Passwords.ContainsKey(name);
        }

        public bool AutoLoginPossible(Guid clientid)
        {
            lock (_lock) return _store.Users.Count == 1 && _store.Passwords.Count == 0;
        }

        public ConnectionStatus Register(Client client, GalreTiaCallbackSink call)
        {
            lock (_lock)
            {
                _store.Clients[client.ID] = client;
                _sinks[client.ID] = call;
                Save();
                Notify(client.ID, MessageHeader.ClientsChanged, null);
                return Status(client.ID);
            }
        }

        public void Unregister(Guid clientid)
        {
            lock (_lock)
            {
                _store.Clients.Remove(clientid);
                _sinks.Remove(clientid);
                var wasLoggedIn = _sessions.Remove(clientid);
                Save();
                Notify(clientid, MessageHeader.ClientsChanged, null);
                if (wasLoggedIn)
                    Notify(clientid, MessageHeader.NotifyUserChanged, null);
            }
        }

        public void UpdateDescription(Guid clientid, string newdescription)
        {
            lock (_lock)
            {
                CheckRegistered(clientid);
                _store.Clients[clientid].Description = newdescription;
                Save();
                Notify(clientid, MessageHeader.ClientsChanged, null);
            }
        }

        /// <summary>
        /// The password arrives as the client sends it: Base64 of the UTF-16 text protected for
        /// this machine.
        /// </summary>
        public ConnectionStatus RequestLogin(Guid clientid, string username, string securepassword)
        {
            lock (_lock)
            {
                CheckRegistered(clientid);
                var user = _store.Users.FirstOrDefault(u => u.UserName == username);
                string expected;
                if (user == null || (_store.Passwords.TryGetValue(username, out expected) && !PasswordMatches(expected, Unprotect(securepassword))))
                {
                    SendFault(clientid, username);
                    return Status(clientid);
                }
                _sessions[clientid] = user.ID;
                user.IsOnline = true;
                user.LastLogin = DateTime.UtcNow;
                Save();
                Notify(Guid.Empty, MessageHeader.NotifyUserChanged, null);
                return Status(clientid);
            }
        }

        private static string Unprotect(string securepassword)
        {
            try
            {
                var bytes = ProtectedData.Unprotect(Convert.FromBase64String(securepassword), null, DataProtectionScope.LocalMachine);
                return Encoding.Unicode.GetString(bytes);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Whether a password gives the stored salted hash (its first bytes are the salt).
        /// </summary>
        public static bool PasswordMatches(string stored, string password)
        {
            byte[] hash, salt;
            SaltedString.ReadHash(stored, out hash, out salt);
            return password != null && Hash(password, salt) == stored;
        }

        /// <summary>The stored form of a password: its SaltedString hash with the salt.</summary>
        public static string Hash(string password, byte[] salt) => SaltedString.ConvertByteArrayToString(SaltedString.GetHash(password, salt));

        private void SendFault(Guid clientid, string username)
        {
            GalreTiaCallbackSink sink;
            if (_sinks.TryGetValue(clientid, out sink))
                Send(clientid, () => sink.SendAuthenticationFault(new AuthenticationFault { Problem = AuthenticationProblemType.InvalidCredentials, UserName = username, Message = "Invalid user name or password" }));
        }

        public ConnectionStatus RequestLogout(Guid clientid)
        {
            lock (_lock)
            {
                var user = SessionUser(clientid);
                _sessions.Remove(clientid);
                if (user != null)
                {
                    user.IsOnline = _sessions.ContainsValue(user.ID);
                    Save();
                    Notify(Guid.Empty, MessageHeader.NotifyUserChanged, null);
                }
                return Status(clientid);
            }
        }

        public ConnectionStatus GetConnectionStatus(Guid clientid)
        {
            lock (_lock) return Status(clientid);
        }

        public List<Client> GetAllClients(Guid clientid)
        {
            lock (_lock) return _store.Clients.Values.ToList();
        }

        /// <summary>
        /// Starting client programs is left to the user's desktop; the request is refused.
        /// </summary>
        public void LaunchClient(Guid clientid, Platform s)
        {
            throw new NotSupportedException("This gateway server starts no client programs");
        }

        public string GetGatewaySQLInstanceName()
        {
            return Folder;
        }

        public bool IsGatewaySQLInstanceRunning()
        {
            return Directory.Exists(Folder);
        }

        public bool IsDatabaseComplete(Guid clientid)
        {
            return true;
        }

        #endregion

        #region Messages

        /// <summary>
        /// Sends a message to every registered client except the one that caused it.
        /// </summary>
        private void Notify(Guid from, MessageHeader header, BodyElement body)
        {
            var msg = new Message
            {
                From = new Address { ClientID = from, UserName = "@Gateway", SoftwarePlatform = Platform.GatewayServer },
                To = new Address { UserName = "@All", SoftwarePlatform = Platform.All },
                Header = header,
                Body = body == null ? new List<BodyElement>() : new List<BodyElement> { body }
            };
            foreach (var pair in _sinks.ToList())
                if (pair.Key != from)
                {
                    var sink = pair.Value;
                    Send(pair.Key, () => sink.SendMessage(msg));
                }
        }

        /// <summary>
        /// Sends on a pool thread, so a client that calls back while handling the message never
        /// waits for this request.
        /// </summary>
        private void Send(Guid clientid, Action send)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    send();
                }
                catch (Exception)
                {
                    // A client that can't be reached any more is dropped.
                    lock (_lock)
                    {
                        _sinks.Remove(clientid);
                        _store.Clients.Remove(clientid);
                        _sessions.Remove(clientid);
                    }
                }
            });
        }

        #endregion

        #region Library items

        private static string Kind<T>() { return typeof(T).Name; }

        private Dictionary<Guid, List<Entry>> Table<T>()
        {
            Dictionary<Guid, List<Entry>> table;
            if (!_store.Items.TryGetValue(Kind<T>(), out table))
                _store.Items[Kind<T>()] = table = new Dictionary<Guid, List<Entry>>();
            return table;
        }

        private Entry Find<T>(Guid id, int version)
        {
            List<Entry> versions;
            if (!Table<T>().TryGetValue(id, out versions) || versions.Count == 0)
                return null;
            return version < 0 ? versions[versions.Count - 1] : versions.FirstOrDefault(e => e.Info.Version == version);
        }

        private static T Copy<T>(object o) where T : class
        {
            return o == null ? null : (T)((ICloneable)o).Clone();
        }

        private T Get<T>(Guid id, int version = -1) where T : class
        {
            lock (_lock)
            {
                var e = Find<T>(id, version);
                return e == null ? null : Copy<T>(e.Definition);
            }
        }

        private TProps GetProps<T, TProps>(Guid id, int version = -1) where TProps : class
        {
            lock (_lock)
            {
                var e = Find<T>(id, version);
                return e == null ? null : Copy<TProps>(e.Properties);
            }
        }

        private List<T> All<T>() where T : class
        {
            lock (_lock) return Table<T>().Values.Select(v => Copy<T>(v[v.Count - 1].Definition)).ToList();
        }

        private int Count<T>()
        {
            lock (_lock) return Table<T>().Count;
        }

        private DatabaseItemHistory History<T>(Guid id)
        {
            lock (_lock)
            {
                List<Entry> versions;
                if (!Table<T>().TryGetValue(id, out versions))
                    return null;
                return new DatabaseItemHistory { ID = id, Versions = versions.Select(e => e.Info).ToList() };
            }
        }

        private static int Hash(Func<int> f)
        {
            try { return f(); }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// Stores a new version of an item: the next version number and the save time are set on
        /// the stored copy. The other clients are told which item changed.
        /// </summary>
        private void SaveItem<T>(Guid clientid, T definition, object properties, ElementKey key) where T : class
        {
            lock (_lock)
            {
                CheckRegistered(clientid);
                StoreItem(definition, properties);
                Save();
                var id = (Guid)((dynamic)definition).ID;
                Notify(clientid, MessageHeader.NotifyDatabaseChanged, new BodyElement
                {
                    Key = Category.DatabaseChange,
                    Content = new List<KeyValuePair> { new KeyValuePair { Key = key, AlternativeKey = key == ElementKey.Other ? Kind<T>() : null, Value = id } }
                });
            }
        }

        private void StoreItem<T>(T definition, object properties) where T : class
        {
            dynamic d = Copy<T>(definition);
            if ((Guid)d.ID == Guid.Empty)
                d.ID = Guid.NewGuid();
            List<Entry> versions;
            if (!Table<T>().TryGetValue((Guid)d.ID, out versions))
                Table<T>()[(Guid)d.ID] = versions = new List<Entry>();
            d.Version = versions.Count == 0 ? 1 : versions[versions.Count - 1].Info.Version + 1;
            d.LastChanged = DateTime.UtcNow;
            versions.Add(new Entry
            {
                Definition = d,
                Properties = Copy<object>(properties),
                Info = new VersionInformation
                {
                    Version = d.Version,
                    TimeStamp = d.LastChanged,
                    HashCode = Hash(() => d.GetStaticHashCode()),
                    ContentHashCode = Hash(() => d.GetContentHashCode()),
                    CriticalContentHashCode = Hash(() => d.GetCriticalContentHashCode())
                }
            });
        }

        private void SaveItems<T>(Guid clientid, List<T> definitions, System.Collections.IList properties, ElementKey key) where T : class
        {
            for (int i = 0; i < definitions.Count; i++)
                SaveItem(clientid, definitions[i], properties == null ? null : properties[i], key);
        }

        public int GetNumberOfMaterials(Guid clientId) { return Count<Material>(); }
        public List<Material> GetMaterials(Guid clientId) { return All<Material>(); }
        public DatabaseItemHistory GetMaterialHistory(Guid clientId, Guid id) { return History<Material>(id); }
        public Material GetMaterial(Guid clientid, Guid id) { return Get<Material>(id); }
        public Material GetOldMaterial(Guid clientid, Guid id, int version) { return Get<Material>(id, version); }
        public MaterialProperties GetMaterialProperties(Guid clientid, Guid id) { return GetProps<Material, MaterialProperties>(id); }
        public MaterialProperties GetOldMaterialProperties(Guid clientid, Guid id, int version) { return GetProps<Material, MaterialProperties>(id, version); }

        public Material GetMaterialItem(Guid clientid, Guid id, int version, out MaterialProperties props)
        {
            props = GetProps<Material, MaterialProperties>(id, version);
            return Get<Material>(id, version);
        }

        public void SaveMaterial(Guid clientid, Material mat, MaterialProperties props) { SaveItem(clientid, mat, props, ElementKey.MaterialID); }
        public void SaveMaterials(Guid clientid, List<Material> mats, List<MaterialProperties> props) { SaveItems(clientid, mats, props, ElementKey.MaterialID); }

        public List<ItemSet> GetSectionSets(Guid clientid)
        {
            lock (_lock)
            {
                var user = SessionUser(clientid);
                return _store.Sets.Values.Where(s => !s.IsPrivate || (user != null && s.UserIDs != null && s.UserIDs.Contains(user.ID))).ToList();
            }
        }

        public void SaveSectionSet(Guid clientid, ItemSet set)
        {
            lock (_lock)
            {
                if (set.ID == Guid.Empty)
                    set.ID = Guid.NewGuid();
                _store.Sets[set.ID] = set;
                Save();
            }
        }

        public void DeleteSectionSet(Guid clientid, Guid id)
        {
            lock (_lock)
            {
                _store.Sets.Remove(id);
                Save();
            }
        }

        public SectionProperties GetSectionProperties(Guid clientid, Guid id)
        {
            return GetProps<ParametricSection, SectionProperties>(id) ?? GetProps<CustomSection, SectionProperties>(id);
        }

        public SectionProperties GetOldSectionProperties(Guid clientid, Guid id, int version)
        {
            return GetProps<ParametricSection, SectionProperties>(id, version) ?? GetProps<CustomSection, SectionProperties>(id, version);
        }

        public int GetNumberOfParametricSections(Guid clientid) { return Count<ParametricSection>(); }
        public List<ParametricSection> GetParametricSections(Guid clientid) { return All<ParametricSection>(); }
        public DatabaseItemHistory GetParametricSectionHistory(Guid clientid, Guid id) { return History<ParametricSection>(id); }
        public ParametricSection GetParametricSection(Guid clientid, Guid id) { return Get<ParametricSection>(id); }
        public ParametricSection GetOldParametricSection(Guid clientid, Guid id, int version) { return Get<ParametricSection>(id, version); }

        public ParametricSection GetParametricSectionItem(Guid clientid, Guid id, int version, out SectionProperties props)
        {
            props = GetProps<ParametricSection, SectionProperties>(id, version);
            return Get<ParametricSection>(id, version);
        }

        public void SaveParametricSection(Guid clientid, ParametricSection sect, SectionProperties props) { SaveItem(clientid, sect, props, ElementKey.SectionID); }
        public void SaveParametricSections(Guid clientid, List<ParametricSection> sects, List<SectionProperties> props) { SaveItems(clientid, sects, props, ElementKey.SectionID); }

        public int GetNumberOfCustomSections(Guid clientid) { return Count<CustomSection>(); }
        public List<CustomSection> GetCustomSections(Guid clientid) { return All<CustomSection>(); }
        public DatabaseItemHistory GetCustomSectionHistory(Guid clientid, Guid id) { return History<CustomSection>(id); }
        public CustomSection GetCustomSection(Guid clientid, Guid id) { return Get<CustomSection>(id); }
        public CustomSection GetOldCustomSection(Guid clientid, Guid id, int version) { return Get<CustomSection>(id, version); }

        public CustomSection GetCustomSectionItem(Guid clientid, Guid id, int version, out SectionProperties props)
        {
            props = GetProps<CustomSection, SectionProperties>(id, version);
            return Get<CustomSection>(id, version);
        }

        public void SaveCustomSection(Guid clientid, CustomSection sect, SectionProperties props) { SaveItem(clientid, sect, props, ElementKey.SectionID); }
        public void SaveCustomSections(Guid clientid, List<CustomSection> sects, List<SectionProperties> props) { SaveItems(clientid, sects, props, ElementKey.SectionID); }

        public int GetNumberOfVariableSections(Guid clientid) { return Count<VariableSection>(); }
        public List<VariableSection> GetVariableSections(Guid clientid) { return All<VariableSection>(); }
        public DatabaseItemHistory GetVariableSectionHistory(Guid clientid, Guid id) { return History<VariableSection>(id); }
        public VariableSection GetVariableSection(Guid clientid, Guid id) { return Get<VariableSection>(id); }
        public VariableSection GetOldVariableSection(Guid clientid, Guid id, int version) { return Get<VariableSection>(id, version); }
        public void SaveVariableSection(Guid clientid, VariableSection sect) { SaveItem(clientid, sect, null, ElementKey.SectionID); }
        public void SaveVariableSections(Guid clientid, List<VariableSection> sects) { SaveItems(clientid, sects, null, ElementKey.SectionID); }

        public int GetNumberOfPlateSections(Guid clientid) { return Count<PlateSection>(); }
        public List<PlateSection> GetPlateSections(Guid clientid) { return All<PlateSection>(); }
        public DatabaseItemHistory GetPlateSectionHistory(Guid clientid, Guid id) { return History<PlateSection>(id); }
        public PlateSection GetPlateSection(Guid clientid, Guid id) { return Get<PlateSection>(id); }
        public PlateSection GetOldPlateSection(Guid clientid, Guid id, int version) { return Get<PlateSection>(id, version); }
        public void SavePlateSection(Guid clientid, PlateSection sect) { SaveItem(clientid, sect, null, ElementKey.SectionID); }
        public void SavePlateSections(Guid clientid, List<PlateSection> sects) { SaveItems(clientid, sects, null, ElementKey.SectionID); }

        public int GetNumberOfAnchorBolts(Guid clientid) { return Count<AnchorBolt>(); }
        public List<AnchorBolt> GetAnchorBolts(Guid clientid) { return All<AnchorBolt>(); }
        public DatabaseItemHistory GetAnchorBoltHistory(Guid clientid, Guid id) { return History<AnchorBolt>(id); }
        public AnchorBolt GetAnchorBolt(Guid clientid, Guid id) { return Get<AnchorBolt>(id); }
        public AnchorBolt GetOldAnchorBolt(Guid clientid, Guid id, int version) { return Get<AnchorBolt>(id, version); }
        public void SaveAnchorBolt(Guid clientid, AnchorBolt bolt) { SaveItem(clientid, bolt, null, ElementKey.Other); }
        public void SaveAnchorBolts(Guid clientid, List<AnchorBolt> bolts) { SaveItems(clientid, bolts, null, ElementKey.Other); }

        public int GetNumberOfBolts(Guid clientid) { return Count<Bolt>(); }
        public List<Bolt> GetBolts(Guid clientid) { return All<Bolt>(); }
        public DatabaseItemHistory GetBoltHistory(Guid clientid, Guid id) { return History<Bolt>(id); }
        public Bolt GetBolt(Guid clientid, Guid id) { return Get<Bolt>(id); }
        public Bolt GetOldBolt(Guid clientid, Guid id, int version) { return Get<Bolt>(id, version); }
        public void SaveBolt(Guid clientid, Bolt bolt) { SaveItem(clientid, bolt, null, ElementKey.Other); }
        public void SaveBolts(Guid clientid, List<Bolt> bolts) { SaveItems(clientid, bolts, null, ElementKey.Other); }

        public int GetNumberOfNuts(Guid clientid) { return Count<Nut>(); }
        public List<Nut> GetNuts(Guid clientid) { return All<Nut>(); }
        public DatabaseItemHistory GetNutHistory(Guid clientid, Guid id) { return History<Nut>(id); }
        public Nut GetNut(Guid clientid, Guid id) { return Get<Nut>(id); }
        public Nut GetOldNut(Guid clientid, Guid id, int version) { return Get<Nut>(id, version); }
        public void SaveNut(Guid clientid, Nut nut) { SaveItem(clientid, nut, null, ElementKey.Other); }
        public void SaveNuts(Guid clientid, List<Nut> nuts) { SaveItems(clientid, nuts, null, ElementKey.Other); }

        public int GetNumberOfWashers(Guid clientid) { return Count<Washer>(); }
        public List<Washer> GetWashers(Guid clientid) { return All<Washer>(); }
        public DatabaseItemHistory GetWasherHistory(Guid clientid, Guid id) { return History<Washer>(id); }
        public Washer GetWasher(Guid clientid, Guid id) { return Get<Washer>(id); }
        public Washer GetOldWasher(Guid clientid, Guid id, int version) { return Get<Washer>(id, version); }
        public void SaveWasher(Guid clientid, Washer washer) { SaveItem(clientid, washer, null, ElementKey.Other); }
        public void SaveWashers(Guid clientid, List<Washer> washers) { SaveItems(clientid, washers, null, ElementKey.Other); }

        public int GetNumberOfSoilProfiles(Guid clientid) { return Count<SoilProfile>(); }
        public List<SoilProfile> GetSoilProfiles(Guid clientid) { return All<SoilProfile>(); }
        public SoilProfile GetSoilProfile(Guid clientid, Guid id) { return Get<SoilProfile>(id); }
        public SoilProfile GetOldSoilProfile(Guid clientid, Guid id, int version) { return Get<SoilProfile>(id, version); }
        public void SaveSoilProfile(Guid clientid, SoilProfile p) { SaveItem(clientid, p, null, ElementKey.Other); }
        public void SaveSoilProfiles(Guid clientid, List<SoilProfile> p) { SaveItems(clientid, p, null, ElementKey.Other); }

        #endregion

        #region Exchange

        /// <summary>
        /// Keeps the model's bytes as a package and sends the exchange request to the clients of
        /// the addressed user ("@Me" is the sender's user) and host type, with the package's ID in
        /// its import chapter.
        /// </summary>
        public void Upload(Guid clientid, Message msg, byte[] file)
        {
            lock (_lock)
            {
                CheckRegistered(clientid);
                var packageid = Guid.NewGuid();
                File.WriteAllBytes(PackageFile(packageid), file);
                var import = msg.Body.FirstOrDefault(b => b.Key == Category.ImportAction);
                if (import == null)
                    msg.Body.Add(import = new BodyElement { Key = Category.ImportAction, Content = new List<KeyValuePair>() });
                import.Content.Add(new KeyValuePair { Key = ElementKey.PackageID, Value = packageid });
                _store.Packages[packageid] = new Package { Message = msg, SenderClient = clientid };
                Save();
                Deliver(packageid, null);
            }
        }

        private bool IsAddressed(Package p, Guid clientid)
        {
            var sender = SessionUser(p.SenderClient);
            var to = p.Message.To;
            var user = SessionUser(clientid);
            var userOk = to.UserName == "@Me" ? sender != null && user != null && sender.ID == user.ID : user != null && user.UserName == to.UserName;
            Client client;
            var platformOk = to.SoftwarePlatform == Platform.Unknown || to.SoftwarePlatform == Platform.All
                || (_store.Clients.TryGetValue(clientid, out client) && client.SoftwarePlatform == to.SoftwarePlatform);
            return clientid != p.SenderClient && userOk && platformOk;
        }

        private void Deliver(Guid packageid, Guid? onlyClient)
        {
            var p = _store.Packages[packageid];
            var msg = new Message { From = p.Message.From, To = p.Message.To, Header = MessageHeader.ExchangeRequest, Body = p.Message.Body };
            foreach (var pair in _sinks.ToList())
                if ((onlyClient == null || onlyClient == pair.Key) && IsAddressed(p, pair.Key))
                {
                    var sink = pair.Value;
                    Send(pair.Key, () => sink.SendMessage(msg));
                }
        }

        public void RefreshPendingDownloads(Guid clientid)
        {
            lock (_lock)
                foreach (var id in _store.Packages.Keys.ToList())
                    Deliver(id, clientid);
        }

        public byte[] Download(Guid clientid, Guid packageID)
        {
            lock (_lock)
                return _store.Packages.ContainsKey(packageID) ? File.ReadAllBytes(PackageFile(packageID)) : null;
        }

        public void Remove(Guid clientid, Guid packageID)
        {
            lock (_lock)
            {
                if (_store.Packages.Remove(packageID))
                {
                    File.Delete(PackageFile(packageID));
                    Save();
                }
            }
        }

        #endregion
    }
}
