using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Contracts;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.Gateway.Client.Data;

namespace GalreTia.Gateway.Client.Delphi
{
    #region Model

    /// <summary>
    /// Main user interface model for the gateway network. Normally, a .NET host would use ClientLibrary.Model, 
    /// but for those cases where that is not possible (because of interop reasons) this should be used.
    /// It contains much the same stuff though!
    /// </summary>
    public class Model : Notifier
    {
        #region Fields
        private IGatewayClientHost _host = null;
        private Gateway.Client.Model _m = null;

        private bool _materialsLoaded = false;
        private bool _materialsUpdated = false;

        private bool _parametricsectionsloaded = false;
        private bool _parametricsectionsUpdated = false;

        private bool _customsectionsloaded = false;
        private bool _customsectionsUpdated = false;

        private bool _variablesectionsloaded = false;
        private bool _variablesectionsUpdated = false;

        private double _databaseloaded = 0;

        private DatabaseChangeStatus _databaseStatus = DatabaseChangeStatus.Completed;

        private Dictionary<Guid, int> _customsectionindexcache = new Dictionary<Guid, int>();
        private Dictionary<Guid, int> _variablesectionindexcache = new Dictionary<Guid, int>();
        private Dictionary<Guid, int> _parametricsectionindexcache = new Dictionary<Guid, int>();
        private Dictionary<Guid, int> _materialindexcache = new Dictionary<Guid, int>();

        /// <summary>
        /// Database containing a list of custom sections
        /// </summary>
        public CustomSectionDataContainer CustomSectionDatabase = null;

        /// <summary>
        /// Database containing a list of variable sections
        /// </summary>
        public VariableSectionDataContainer VariableSectionDatabase = null;

        /// <summary>
        /// Database containing a list of materials
        /// </summary>
        public MaterialDataContainer MaterialDatabase = null;

        /// <summary>
        /// Database containing a list of parametric sections
        /// </summary>
        public ParametricSectionDataContainer ParametricSectionDatabase = null;
        #endregion
        #region Properties
        /// <summary>
        /// True if the client has successfully paired with the server
        /// </summary>
        public bool IsAuthenticated
        {
            get { return _m.IsAuthenticated; }
        }

        /// <summary>
        /// True if the client is online or connected to the server. 
        /// Sometimes the client is online, but not authenticated
        /// </summary>
        public bool IsOnline
        {
            get { return _m.IsOnline; }
        }

        /// <summary>
        /// Gets whether the model is running. 
        /// When running, connections with the server are being maintained
        /// </summary>
        public bool IsRunning
        {
            get { return _m.IsRunning; }
        }

        /// <summary>
        /// Gets whether the database is loaded
        /// </summary>
        public bool IsDatabaseLoaded
        {
            get { return _m.IsDatabaseLoaded; }
        }

        /// <summary>
        /// Gets the information about the current user
        /// </summary>
        public User CurrentUser
        {
            get { return _m.CurrentUser; }
        }

        /// <summary>
        /// Returns whether the sql server database instance is running
        /// </summary>
        public bool SQLServerRunning
        {
            get { return _m.LoginService.IsGatewaySQLInstanceRunning(); }
        }

        /// <summary>
        /// Returns the name of the sql server database instance
        /// </summary>
        public string SQLServerInstanceName
        {
            get { return _m.LoginService.GetGatewaySQLInstanceName(); }
        }

        /// <summary>
        /// Gets the ID of this client as issued by the server. 
        /// </summary>
        public Guid ClientID
        {
            get { return _m.ClientInformation.ID; }
        }

        /// <summary>
        /// True if the material database is loaded
        /// </summary>
        public bool MaterialsLoaded
        {
            get
            {
                if (MaterialDatabase == null) return false;
                return _materialsLoaded;
            }
            private set
            {
                _materialsLoaded = value;
                OnPropertyChanged("MaterialsLoaded");
            }
        }

        /// <summary>
        /// Gets whether updates to the database are done
        /// </summary>
        public bool MaterialsUpdated
        {
            get
            {
                if (MaterialDatabase == null) return false;
                return _materialsUpdated;
            }
            private set
            {
                _materialsUpdated = value;
                OnPropertyChanged("MaterialsUpdated");
            }
        }

        /// <summary>
        /// Determines if the parametric section database has loaded
        /// </summary>
        public bool ParametricSectionsLoaded
        {
            get
            {
                if (ParametricSectionDatabase == null) return false;
                return _parametricsectionsloaded;
            }
            private set
            {
                _parametricsectionsloaded = value;
                OnPropertyChanged("ParametricSectionsLoaded");
            }
        }

        /// <summary>
        /// Determines if the updates to the parametric section database are done
        /// </summary>
        public bool ParametricSectionsUpdated
        {
            get
            {
                if (ParametricSectionDatabase == null) return false;
                return _parametricsectionsUpdated;
            }
            private set
            {
                _parametricsectionsUpdated = value;
                OnPropertyChanged("ParametricSectionsUpdated");
            }
        }

        /// <summary>
        /// Determines if the user custom sections database has loaded
        /// </summary>
        public bool CustomSectionsLoaded
        {
            get
            {
                if (CustomSectionDatabase == null) return false;
                return _customsectionsloaded;
            }
            private set
            {
                _customsectionsloaded = value;
                OnPropertyChanged("CustomSectionsLoaded");
            }
        }

        /// <summary>
        /// Determines if the user custom sections database has/is updated/updating 
        /// </summary>
        public bool CustomSectionsUpdated
        {
            get
            {
                if (CustomSectionDatabase == null) return false;
                return _customsectionsUpdated;
            }
            private set
            {
                _customsectionsUpdated = value;
                OnPropertyChanged("CustomSectionsUpdated");
            }
        }

        /// <summary>
        /// Determines if the variable section database has loaded
        /// </summary>
        public bool VariableSectionsLoaded
        {
            get
            {
                if (VariableSectionDatabase == null) return false;
                return _variablesectionsloaded;
            }
            private set
            {
                _variablesectionsloaded = value;
                OnPropertyChanged("VariableSectionsLoaded");
            }
        }

        /// <summary>
        /// Determines if the updates to the variable section database are done
        /// </summary>
        public bool VariableSectionsUpdated
        {
            get
            {
                if (VariableSectionDatabase == null) return false;
                return _variablesectionsUpdated;
            }
            private set
            {
                _variablesectionsUpdated = value;
                OnPropertyChanged("VariableSectionsUpdated");
            }
        }

        /// <summary>
        /// Gets the percentage of the download progress so far. 
        /// Returns a number between 0 and 100, because Error: Value does not fall within the expected range, comes up when using a decimal number
        /// </summary>
        public double LoadingStatus
        {
            get { return _databaseloaded; }
            private set
            {
                _databaseloaded = value;
                OnPropertyChanged("LoadingStatus");
            }
        }

        /// <summary>
        /// Returns the current change status of the gateway database
        /// </summary>
        public DatabaseChangeStatus GatewayDatabaseStatus
        {
            get { return _databaseStatus; }
            private set
            {
                if (value != _databaseStatus)
                {
                    _databaseStatus = value;
                    OnPropertyChanged("GatewayDatabaseStatus");
                }
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initialize new Model
        /// </summary>
        public Model(IGatewayClientHost host, HostType hosttype, string description, Version version)
        {
            _host = host;
            _m = new GalreTia.Gateway.Client.Model(hosttype, description, version);
            _m.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_m_PropertyChanged);
            _m.GatewayErrorReceived += new EventHandler<Services.ErrorEventArgs>(_m_GatewayErrorReceived);
            _m.GatewayMessageReceived += new EventHandler<Services.MessageEventArgs>(_m_GatewayMessageReceived);
        }

        public Model(IGatewayClientHost host, HostType hosttype, string description)
            : this(host, hosttype, description, null)
        {
        }

        public Model(string description)
            : this(null, HostType.Other, description, null)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Starts the model
        /// </summary>
        public void Start()
        {
            _m.Start();
        }

        /// <summary>
        /// Stops the model
        /// </summary>
        public void Stop()
        {
            _m.Stop();
        }

        /// <summary>
        /// Calling this function instructs the model to send the active model and construct 
        /// and send a message (as Delphi does not wish to construct messages)
        /// </summary>
        /// <param name="target"></param>
        public void SendActiveModel(string target)
        {
            // _host must be set, because the overloads that take no host leave it null. The model
            // bytes come from the host, and "@Me" is passed as the sender.
            byte[] model = _host.GetModel();
            _m.SendModel(model, "@Me", target, null);
        }

        /// <summary>
        /// Calling this function instructs the model to send the active model and construct 
        /// and send a message (as Delphi does not wish to construct messages)
        /// </summary>
        /// <param name="target"></param>
        /// <param name="arg"></param>
        public void SendActiveModel(string target, string arg)
        {
            SendActiveModel(target, new string[] { arg });
        }

        /// <summary>
        /// Calling this function instructs the model to send the active model and construct 
        /// and send a message (as Delphi does not wish to construct messages)
        /// </summary>
        /// <param name="target"></param>
        /// <param name="args"></param>
        public void SendActiveModel(string target, string[] args)
        {
            // Each argument becomes an Other paragraph whose OtherKey is its
            // 1-based position. For example, args { "a", "b" } produce keys "1" and "2". An empty
            // array still sends the model, with an empty list instead of null. A null array throws
            // before anything is sent.
            List<Message.Chapter.IParagraph> otherinfo = new List<Message.Chapter.IParagraph>();
            for (int i = 0; i < args.Length; i++)
            {
                otherinfo.Add(new Message.Chapter.Paragraph<string>()
                {
                    Key = Message.Chapter.ParagraphKey.Other,
                    OtherKey = (i + 1).ToString(),
                    Content = args[i]
                });
            }
            {
                // The model is fetched from the host only after the paragraphs are built, so a
                // failure while building the arguments sends nothing.
                byte[] model = _host.GetModel();
                _m.SendModel(model, "@Me", target, otherinfo);
            }
        }

        /// <summary>
        /// Download a model from the server
        /// </summary>
        /// <param name="packageID">ID of the package to download</param>
        public byte[] DownloadModel(Guid packageID)
        {
            return _m.GetModel(packageID);
        }

        /// <summary>
        /// Remove a model from the database
        /// </summary>
        /// <param name="packageID">The ID of the package to remove</param>
        public void RemoveModel(Guid packageID)
        {
            _m.RemoveModel(packageID);
        }

        /// <summary>
        /// Call this function to request a login
        /// </summary>
        /// <param name="usrname">The username to login with</param>
        /// <param name="passw">The password to login with</param>
        public void RequestLogin(string usrname, string passw)
        {
            // The user name and password must both be set on the login service before RequestLogin
            // is called, because the request reads them from there.
            _m.LoginService.UserName = usrname;

            // SecureString needs to be constructed character by character
            System.Security.SecureString s = new System.Security.SecureString();
            // A null password throws here, before any login is requested. An empty password gives
            // an empty SecureString.
            char[] c = passw.ToCharArray();
            // SecureString offers no way to build it from a string, so each character is appended
            // in order.
            for (int i = 0; i < passw.Length; i++)
            {
                s.AppendChar(c[i]);
            }
            _m.LoginService.SecurePassword = s;

            _m.LoginService.RequestLogin();
        }

        /// <summary>
        /// Call this function to request a logout from the server
        /// </summary>
        public void RequestLogout()
        {
            _m.LoginService.RequestLogout();
        }

        /// <summary>
        /// Updates the description of this client, this causes the server to 'forward' this information to all connected clients
        /// </summary>
        public void UpdateDescription(string d)
        {
            // The call is made only while the model is running. Otherwise the description change
            // is dropped without any error.
            if (_m.IsRunning)
            {
                _m.LoginService.UpdateDescription(d);
            }
        }

        /// <summary>
        /// Gets an ItemSet associated with the currently loaded teams
        /// </summary>
        /// <returns></returns>
        public List<ItemSet> GetSectionSets()
        {
            // The list from the database is sorted in place by each set's default name, using the
            // culture-aware string comparison. That order is what callers receive.
            List<ItemSet> l = _m.Database.GetSectionSets();
            l.Sort((ItemSet set1, ItemSet set2) =>
            {
                return set1.Name.Default.CompareTo(set2.Name.Default);
            });
            return l;
        }

        /// <summary>
        /// Sets an ItemSet and updates the list of visible sections accordingly
        /// </summary>
        /// <param name="set"></param>
        public void SetSectionSet(ItemSet set)
        {
            _m.Database.SetSectionSet(set);
        }

        /// <summary>
        /// Removes an ItemSet and updates the list of visible sections accordingly
        /// </summary>
        /// <param name="set"></param>
        public void RemoveSectionSet(ItemSet set)
        {
            // Only the set's ID is passed on, so set must not be null.
            _m.Database.RemoveSectionSet(set.ID);
        }

        /// <summary>
        /// Gets a list of all users
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllUserNames()
        {
            return _m.LoginService.GetAllUserNames();
        }

        /// <summary>
        /// Checks whether the username requires a password
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool PasswordNeeded(string name)
        {
            return _m.LoginService.PasswordNeeded(name);
        }
        #endregion
        #region EventHandlers
        /// <summary>
        /// Received when a message is received, most messages are handled internally by the model, but can be passed to the interface using this handler
        /// </summary>
        private void _m_GatewayMessageReceived(object sender, Services.MessageEventArgs e)
        {
            // Message titles not listed here are ignored, because the inner model handles them
            // itself.
            Message m = e.Message;
            switch (m.Title)
            {
                // panel with progress
                case Message.Header.NotifyDatabaseIsChanging:
                    int progress;
                    // The percentage comes out as an integer from 0 to 100. LoadingStatus receives
                    // that whole number rather than a fraction.
                    MessageTools.TryGetDatabasePercentageLoaded(m, out progress);
                    LoadingStatus = progress;
                    break;

                // model has changed -> need to ask to download it
                case Message.Header.ExchangeRequest:
                    // If the message carries several ID paragraphs, the last one wins. If it
                    // carries none, the ID stays Guid.Empty and the host is not told.
                    Guid id = Guid.Empty;
                    List<string> otherinfo = new List<string>();
                    foreach (Message.Chapter c in m.Body)
                    {
                        switch(c.Title)
                        {
                            // Only the ImportAction chapter is read. IDs and information in any
                            // other chapter are ignored.
                            case Message.Chapter.Category.ImportAction:
                                foreach (Message.Chapter.IParagraph p in c.Paragraphs)
                                {
                                    switch (p.Key)
                                    {
                                        case Message.Chapter.ParagraphKey.PackageID:
                                            id = (Guid)p.Value;
                                            break;
                                        case Message.Chapter.ParagraphKey.Other:
                                            // Only string values are collected, in the order they
                                            // appear. Paragraphs with other value types are
                                            // skipped.
                                            if (p.Value.GetType() == typeof(string)) otherinfo.Add(((string)p.Value));
                                            break;
                                    }
                                }
                                break;
                        }
                    }

                    // The host receives the changed model's ID together with the extra information
                    // strings. This is skipped when no host was supplied.
                    if (id != Guid.Empty && _host != null) _host.SetModel(id, otherinfo.ToArray());
                    break;

                // the gateway database changed!
                case Message.Header.NotifyDatabaseStatusChanged:
                    DatabaseChangeStatus status;
                    MessageTools.TryGetDatabaseStatus(m, out status);
                    // The status is set only when the message has exactly one chapter containing
                    // exactly one paragraph. Any other shape leaves GatewayDatabaseStatus
                    // unchanged.
                    if (m.Body.Count == 1)
                    {
                        Message.Chapter c1 = m.Body[0];

                        if (c1.Paragraphs.Count == 1)
                        {
                            // The paragraph's text must be one of the DatabaseChangeStatus names
                            // or values. Enum.Parse throws on anything else, and the exception
                            // escapes this event handler.
                            GatewayDatabaseStatus = (DatabaseChangeStatus)Enum.Parse(typeof(DatabaseChangeStatus), c1.Paragraphs[0].Value.ToString());
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Is called when an error in the gateway occured
        /// </summary>
        private void _m_GatewayErrorReceived(object sender, Services.ErrorEventArgs e)
        {
            // Gateway errors are passed to the host for display. Without a host they are dropped.
            if (_host != null) _host.ShowError(e.ErrorType, e.Message);
        }

        /// <summary>
        /// Is called when a property on the ClientLibrary changed
        /// </summary>
        private void _m_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // when one of these occur, a shorter form of repeat functions is used
                case "CurrentUser":
                case "LoginService":
                case "IsOnline":
                case "IsAuthenticated":
                case "Users":
                case "Teams":
                    OnPropertyChanged("CurrentUser");
                    OnPropertyChanged("IsAuthenticated");
                    OnPropertyChanged("IsOnline");
                    if(_host != null) _host.UpdateConnectionStatus();
                    break;

                // repeat these functions simply
                case "IsRunning":
                    OnPropertyChanged("IsRunning");
                    break;
                case "IsDatabaseLoaded":
                    OnPropertyChanged("IsDatabaseLoaded");
                    break;

                // straight repeat the others
                default:
                    // Any other property is forwarded under its own name, so the names must match
                    // this class's property names for bindings to pick them up.
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        /// <summary>
        /// Is called after a propertychanged on one of the available containers 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _m_ContainerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // first check for database loading updates
            if (e.PropertyName == "DatabaseLoaded")
            {
                // The sender is compared by reference to tell which container raised the event.
                // The null checks keep an event from an unassigned container from matching.
                if(MaterialDatabase != null && sender == MaterialDatabase) MaterialsLoaded = MaterialDatabase.DatabaseLoaded;
                if(ParametricSectionDatabase != null && sender == ParametricSectionDatabase) ParametricSectionsLoaded = ParametricSectionDatabase.DatabaseLoaded;
                if (CustomSectionDatabase != null && sender == CustomSectionDatabase) CustomSectionsLoaded = CustomSectionDatabase.DatabaseLoaded;
                if (VariableSectionDatabase != null && sender == VariableSectionDatabase) VariableSectionsLoaded = VariableSectionDatabase.DatabaseLoaded;
            }

            // check for download update
            if (e.PropertyName == "UpdatesComplete")
            {
                if (MaterialDatabase != null && sender == MaterialDatabase) MaterialsUpdated = MaterialDatabase.UpdatesComplete;
                if (ParametricSectionDatabase != null && sender == ParametricSectionDatabase) ParametricSectionsUpdated = ParametricSectionDatabase.UpdatesComplete;
                if (CustomSectionDatabase != null && sender == CustomSectionDatabase) CustomSectionsUpdated = CustomSectionDatabase.UpdatesComplete;
                if (VariableSectionDatabase != null && sender == VariableSectionDatabase) VariableSectionsUpdated = VariableSectionDatabase.UpdatesComplete;
            }
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Returns whether the given value has been set
        /// </summary>
        /// <param name="current"></param>
        /// <param name="toCheck"></param>
        /// <returns></returns>
        public static bool GetInLocation(ref ItemLocation current, ItemLocation toCheck)
        {
            // This returns true only if every bit of toCheck is set in current. For example,
            // current = Project | Team with toCheck = Team gives true, and toCheck = Project |
            // Team with current = Team gives false. A toCheck of None (if it is zero) always gives
            // true.
            return (current & toCheck) == toCheck;
        }

        /// <summary>
        /// Returns whether the item has this location value
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetInLocation(IItem item, ItemLocation value)
        {
            // The same all-bits rule applies, checked against the item's Location.
            return (item.Location & value) == value;
        }

        /// <summary>
        /// Returns whether the item has this location value
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetInLocation(OverviewItemBase item, ItemLocation value)
        {
            // This overload takes an OverviewItemBase, so overview items resolve here rather than
            // to the IItem overload.
            return (item.Location & value) == value;
        }

        /// <summary>
        /// Sets a specific location to a specific value
        /// </summary>
        /// <param name="location"></param>
        /// <param name="value"></param>
        public static void SetInLocation(ref ItemLocation current, ItemLocation location, bool value)
        {
            // True sets the given bits and false clears only those bits. All other location bits
            // are left unchanged.
            if (value)
            {
                current |= location;
            }
            else
            {
                current &= ~location;
            }
        }

        /// <summary>
        /// Sets the item in a specific location to a specific value
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <param name="value"></param>
        private void SetInLocation(IItem item, ItemLocation location, bool value)
        {
            // A property cannot be passed by ref. The location is copied out, changed, and then
            // written back, so the item's Location setter runs exactly once.
            ItemLocation l = item.Location;
            SetInLocation(ref l, location, value);
            item.Location = l;
        }

        /// <summary>
        /// Finds whether a name matches with the provided item
        /// </summary>
        /// <param name="str"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool FindFirstName(string str, AliasedString name, out KeyStringValue res)
        {
            // The comparison is exact and ordinal, so case and whitespace must match. The default
            // name is tried before any alias.
            if (str == name.Default)
            {
                // A match on the default name is reported with an empty key, which tells it apart
                // from an alias match. An alias match returns the alias object itself.
                res = new KeyStringValue()
                {
                    Key = "",
                    Value = name.Default
                };
                return true;
            }
            foreach (KeyStringValue k in name.Aliases)
            {
                if (str == k.Value)
                {
                    res = k;
                    return true;
                }
            }
            res = null;
            return false;
        }

        /// <summary>
        /// Finds whether a name matches with the provided item
        /// </summary>
        /// <param name="str"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool FindFirstName(AliasedString str, AliasedString name, out KeyStringValue res)
        {
            // Each name of str is tried in turn, default first and then aliases in order. Each one
            // is checked against all of name's names, and the first pair that matches is returned.
            if (FindFirstName(str.Default, name, out res)) return true;
            foreach (KeyStringValue k in str.Aliases)
            {
                if (FindFirstName(k.Value, name, out res)) return true;
            }
            res = null;
            return false;
        }

        /// <summary>
        /// Finds the first name that matches for a name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private bool FindFirstName(AliasedString name, List<IItem> items, out KeyValuePair<Guid, KeyStringValue> res)
        {
            // Items are searched in list order, and the first item with any matching name wins. No
            // match gives Guid.Empty with a null value.
            KeyStringValue s;
            foreach (IItem i in items)
            {
                if (FindFirstName(name, i.Name.Data, out s))
                {
                    res = new KeyValuePair<Guid, KeyStringValue>(i.ID, s);
                    return true;
                }
            }
            res = new KeyValuePair<Guid, KeyStringValue>(Guid.Empty, null);
            return false;
        }


        /// <summary>
        /// Finds the first name that matches for a name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private bool FindFirstName(string name, List<IItem> items, out KeyValuePair<Guid, KeyStringValue> res)
        {
            KeyStringValue s;
            foreach (IItem i in items)
            {
                // This is the same as the AliasedString overload, except that only the single
                // string is compared against each item's names.
                if (FindFirstName(name, i.Name.Data, out s))
                {
                    res = new KeyValuePair<Guid, KeyStringValue>(i.ID, s);
                    return true;
                }
            }
            res = new KeyValuePair<Guid, KeyStringValue>(Guid.Empty, null);
            return false;
        }
        #endregion
        #region Materials
        /// <summary>
        /// Loads the material database
        /// </summary>
        public void LoadMaterialDatabase()
        {
            if(MaterialDatabase == null)
            {
                // On the first call the container is created with AutoLoad and subscribed exactly
                // once. Later calls only reload it, so the handler is never attached twice.
                MaterialDatabase = _m.Database.AddMaterialLibrary("Material database", DataContainerItemOptions.AutoLoad);
                MaterialDatabase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_m_ContainerPropertyChanged);
            }
            else MaterialDatabase.Load();
            // When the container is already loaded, MaterialsLoaded is synced from it. Otherwise
            // the flag is updated later by the DatabaseLoaded event.
            if(!_materialsLoaded) MaterialsLoaded = MaterialDatabase.DatabaseLoaded;
        }

        /// <summary>
        /// Gets the list of overview items, this is probably not what you want!
        /// See for example GetMaterialsInLocation or GetMaterialsFromQuery
        /// </summary>
        /// <returns></returns>
        public List<MaterialOverviewItem> GetMaterialOverviewItems()
        {
            List<MaterialOverviewItem> l = new List<MaterialOverviewItem>();
            try
            {
                // If the database is null, or its items change during enumeration, the exception
                // is swallowed. The caller then gets an empty or partial list instead of an error.
                foreach (MaterialDataContainer.Item i in MaterialDatabase.Items) l.Add(i.Overview);
            }
            catch(Exception)
            {
                // ignore!
            }
            return l;
        }

        /// <summary>
        /// Returns a list of materials that cannot be removed from the databases
        /// </summary>
        /// <returns></returns>
        private List<IItem> GetReadOnlyMaterials()
        {
            List<IItem> l = new List<IItem>();
            // Only materials in the Team location that are also ReadOnly are returned. These are
            // the names that name searches match against.
            List<MaterialOverviewItem> items = GetMaterialsInLocation(ItemLocation.Team);
            foreach (MaterialOverviewItem i in items)
            {
                if (i.ReadOnly)
                {
                    l.Add(i);
                }
            }
            return l;
        }

        /// <summary>
        /// Finds first name in materials
        /// </summary>
        /// <param name="name"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInMaterials(AliasedString name, out KeyValuePair<Guid, KeyStringValue> res)
        {
            // The search covers read-only team materials only, so a name used only by an editable
            // or project-only material is not found.
            List<IItem> l = GetReadOnlyMaterials();
            return FindFirstName(name, l, out res);
        }

        /// <summary>
        /// Finds first name in materials
        /// </summary>
        /// <param name="name"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInMaterials(string name, out KeyValuePair<Guid, KeyStringValue> res)
        {
            List<IItem> l = GetReadOnlyMaterials();
            return FindFirstName(name, l, out res);
        }

        /// <summary>
        /// Finds first name in materials
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool FindNameInMaterials(AliasedString name)
        {
            KeyValuePair<Guid, KeyStringValue> k;
            return FindNameInMaterials(name, out k);
        }

        /// <summary>
        /// Finds first name in materials
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool FindNameInMaterials(string name)
        {
            KeyValuePair<Guid, KeyStringValue> k;
            return FindNameInMaterials(name, out k);
        }

        private MaterialOverviewItem _selDatabaseMaterialItem = null;
        /// <summary>
        /// Gets or sets the currently selected database material in the material browser
        /// </summary>
        public MaterialOverviewItem SelectedMaterialOverview
        {
            get { return _selDatabaseMaterialItem; }
            set
            {
                // Selecting an overview also loads its edit model into SelectedMaterialDetails.
                // Selecting null clears the details.
                _selDatabaseMaterialItem = value;
                if (_selDatabaseMaterialItem != null)
                {
                    SelectedMaterialDetails = GetMaterialEditModel(_selDatabaseMaterialItem.ID);
                }
                else SelectedMaterialDetails = null;
                OnPropertyChanged("SelectedMaterialOverview");
            }
        }

        // gets the index of the material in the list of materials, 
        // uses cache to prevent excessive iterating
        private object _matcachelock = new object();
        private int IndexOfMaterial(Guid ID)
        {
            // The cached index is trusted only if it is still in range and still points at the
            // same ID. Otherwise the whole list is scanned again, which covers items being
            // inserted or removed.
            if (MaterialsLoaded)
            {
                if (_materialindexcache.ContainsKey(ID))
                {
                    int i = _materialindexcache[ID];
                    if (i < MaterialDatabase.Items.Count && MaterialDatabase.Items[i].Overview.ID == ID)
                        return i;
                }
                for (int i = 0; i < MaterialDatabase.Items.Count; i++)
                {
                    if (MaterialDatabase.Items[i].Overview.ID == ID)
                    {
                        // material found! lets cache it!
                        lock (_matcachelock)
                        {
                            // The cache entry is overwritten when it exists, because a stale index
                            // may still be stored under this ID.
                            if (_materialindexcache.ContainsKey(ID)) _materialindexcache[ID] = i;
                            else _materialindexcache.Add(ID, i);
                        }

                        // now return the index
                        return i;
                    }
                }
            }

            // material not found or database not loaded
            // remove the ID from the materialindexcache if it's in there
            // this is necessary because this function may return array out of bounds and thus can't uniquely identify a 
            // material
            if (_materialindexcache.ContainsKey(ID))
            {
                lock (_matcachelock)
                {
                    _materialindexcache.Remove(ID);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the material data item from the database if loaded, or null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Data.MaterialItem GetMaterialDataItem(Guid ID)
        {
            int i = IndexOfMaterial(ID);
            // Every Get* accessor below returns null for an unknown ID or an unloaded database,
            // never an index error.
            if (i != -1) return MaterialDatabase.Items[i].Model.CurrentState.Item.Data;
            return null;
        }

        /// <summary>
        /// Gets the material item from the database or null otherwise 
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MaterialItem GetMaterialItem(Guid ID)
        {
            int i = IndexOfMaterial(ID);
            if (i != -1) return MaterialDatabase.Items[i].Model.CurrentState.Item;
            return null;
        }

        /// <summary>
        /// Gets the material overview from the database or return null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MaterialOverviewItem GetMaterialOverview(Guid ID)
        {
            int i = IndexOfMaterial(ID);
            if (i != -1) return MaterialDatabase.Items[i].Overview;
            return null;
        }

        /// <summary>
        /// Gets the material edit model from the database or null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MaterialDataContainer.EditModel GetMaterialEditModel(Guid ID)
        {
            int i = IndexOfMaterial(ID);
            if (i != -1) return MaterialDatabase.Items[i].Model;
            return null;
        }

        /// <summary>
        /// Gets the material datafield from the database or null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MaterialDataContainer.Item GetMaterial(Guid ID)
        {
            int i = IndexOfMaterial(ID);
            if (i != -1) return MaterialDatabase.Items[i];
            return null;
        }


        /// <summary>
        /// Gets a list of overview items in the current database
        /// </summary>
        /// <returns></returns>
        public List<MaterialOverviewItem> GetMaterialsInLocation(ItemLocation loc)
        {
            List<MaterialOverviewItem> l = new List<MaterialOverviewItem>();
            try
            {
                // This does not check MaterialsLoaded. A null database ends in the catch and gives
                // an empty list.
                foreach (MaterialDataContainer.Item i in MaterialDatabase.Items)
                {
                    if (GetInLocation(i.Overview, loc)) l.Add(i.Overview);
                }
            }
            catch (Exception)
            {
                // ignore!
            }
            return l;
        }

        /// <summary>
        /// Gets the location set in the material overview on the specified ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        public bool GetMaterialInLocation(Guid ID, ItemLocation loc)
        {
            MaterialOverviewItem overview = GetMaterialOverview(ID);
            if (overview == null) return false;
            return GetInLocation(overview, loc);
        }

        /// <summary>
        /// Sets the location set in the material overview on the specified ID, optionally checks if it can be removed
        /// from the database (useful when unassigning using teams!)
        /// This function does not check whether the material actually exists or will not exist, so be sure to call it with 
        /// care!
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="loc"></param>
        /// <param name="value"></param>
        public void SetMaterialInLocation(Guid ID, ItemLocation loc, bool value, bool removeIfUnused)
        {
            MaterialOverviewItem overview = GetMaterialOverview(ID);
            if (overview != null)
            {
                // The location bits are changed first, so SaveItem stores the item with its new
                // location. SaveItem runs only when removeIfUnused is true.
                SetInLocation(overview, loc, value);
                if (removeIfUnused) MaterialDatabase.SaveItem(GetMaterial(ID));
            }
        }

        /// <summary>
        /// Sets the location set in the material overview on the specified ID, optionally checks if it can be removed
        /// from the database (useful when unassigning using teams!)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <param name="value"></param>
        public void SetMaterialInLocation(MaterialOverviewItem item, ItemLocation location, bool value, bool removeIfUnused)
        {
            if (item != null)
            {
                SetInLocation(item, location, value);
                if (removeIfUnused) MaterialDatabase.SaveItem(GetMaterial(item.ID));
            }
        }

        private MaterialDataContainer.EditModel _selmatdetails;
        /// <summary>
        /// Gets the edit model of the last clicked material overview item
        /// </summary>
        public MaterialDataContainer.EditModel SelectedMaterialDetails
        {
            get { return _selmatdetails; }
            set
            {
                // The handler is detached from the previous edit model before the new one is
                // attached. This way only the current selection raises notifications.
                if (_selmatdetails != null) _selmatdetails.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_selmatdetails_PropertyChanged);
                _selmatdetails = value;
                if (_selmatdetails != null) _selmatdetails.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_selmatdetails_PropertyChanged);
                OnPropertyChanged("SelectedMaterialDetails");
            }
        }

        // event handler when materials properties have updated
        private void _selmatdetails_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change inside the edit model is reported as a change of SelectedMaterialDetails
            // as a whole.
            OnPropertyChanged("SelectedMaterialDetails");
        }
        #endregion
        #region Sections
        /// <summary>
        /// Gets the section with a given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public IItem GetSection(Guid ID)
        {
            IItem o = null;
            // The three libraries are searched in a fixed order: parametric, then custom, then
            // variable. If an ID were in more than one, the first library wins.
            o = GetParametricSectionOverview(ID);
            if (o != null) return o;
            o = GetCustomSectionOverview(ID);
            if (o != null) return o;
            o = GetVariableSectionOverview(ID);
            if (o != null) return o;
            return null;
        }

        /// <summary>
        /// Gets the location of the section with the given ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ItemLocation GetLocation(Guid id)
        {
            IItem i = GetSection(id);
            if (i != null) return i.Location;
            // An unknown ID, or no loaded library, gives ItemLocation.None.
            return ItemLocation.None;
        }

        /// <summary>
        /// Sets the location of the section with the given ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public void SetInLocation(Guid id, ItemLocation location)
        {
            IItem i = GetSection(id);
            if (i != null)
            {
                // The whole location is replaced, not merged. It is written only when it differs,
                // so no needless setter call happens.
                if (i.Location != location) i.Location = location;
            }
        }
        #endregion
        #region ParametricSections
        // gets the index of the parametric section in the list of parametric sections, 
        // uses cache to prevent excessive iterating
        private object _parseccachelock = new object();
        private int IndexOfParametricSection(Guid ID)
        {
            // This follows the same cached-index rules as IndexOfMaterial: the cache is checked
            // for range and ID, then the list is scanned, and the entry is dropped on a miss.
            if (ParametricSectionsLoaded)
            {
                if (_parametricsectionindexcache.ContainsKey(ID))
                {
                    int i = _parametricsectionindexcache[ID];
                    if (i < ParametricSectionDatabase.Items.Count && ParametricSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        return i;
                    }
                }
                for (int i = 0; i < ParametricSectionDatabase.Items.Count; i++)
                {
                    if (ParametricSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        // parametric section found! lets cache it!
                        lock (_parseccachelock)
                        {
                            if (_parametricsectionindexcache.ContainsKey(ID)) _parametricsectionindexcache[ID] = i;
                            else _parametricsectionindexcache.Add(ID, i);
                        }

                        // now return the index
                        return i;
                    }
                }
            }

            // parametric section not found or database not loaded
            // remove the ID from the parametricsectionindexcache if it's in there
            // this is necessary because this function may return array out of bounds and thus can't uniquely identify a 
            // parametric section
            if (_parametricsectionindexcache.ContainsKey(ID))
            {
                lock (_parseccachelock)
                {
                    _parametricsectionindexcache.Remove(ID);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the parametric section item
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Data.ParametricSectionItem GetParametricSectionDataItem(Guid ID, int version)
        {
            int i = IndexOfParametricSection(ID);
            if (i != -1)
            {
                // A version of -1 means the current state. Any other version first changes the
                // edit model's SelectedVersion, and that change remains visible to everyone
                // sharing that model.
                if (version == -1) return ParametricSectionDatabase.Items[i].Model.CurrentState.Item.Data;
                else
                {
                    ParametricSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return ParametricSectionDatabase.Items[i].Model.SelectedVersionState.Item.Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the latest version of the parametric section with the given ID, or the version specified
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ParametricSectionItem GetParametricSectionItem(Guid ID, int version)
        {
            int i = IndexOfParametricSection(ID);
            if (i != -1)
            {
                // The version rules are the same as in GetParametricSectionDataItem. A non-current
                // request leaves SelectedVersion changed.
                if (version == -1) return ParametricSectionDatabase.Items[i].Model.CurrentState.Item;
                else
                {
                    ParametricSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return ParametricSectionDatabase.Items[i].Model.SelectedVersionState.Item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the overview item of the parametric section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ParametricSectionOverviewItem GetParametricSectionOverview(Guid ID)
        {
            int i = IndexOfParametricSection(ID);
            if (i != -1) return ParametricSectionDatabase.Items[i].Overview;
            return null;
        }

        /// <summary>
        /// Gets the editmodel of the parametric section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ParametricSectionDataContainer.EditModel GetParametricSectionEditModel(Guid ID)
        {
            int i = IndexOfParametricSection(ID);
            if (i != -1) return ParametricSectionDatabase.Items[i].Model;
            return null;
        }

        /// <summary>
        /// Gets the item of the parametric section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ParametricSectionDataContainer.Item GetParametricSection(Guid ID)
        {
            int i = IndexOfParametricSection(ID);
            if (i != -1) return ParametricSectionDatabase.Items[i];
            return null;
        }


        /// <summary>
        /// Gets the overview items that are inside the specified location
        /// </summary>
        /// <returns></returns>
        public List<ParametricSectionOverviewItem> GetParametricSectionsInLocation(ItemLocation loc)
        {
            List<ParametricSectionOverviewItem> l = new List<ParametricSectionOverviewItem>();
            // Unlike the materials version, this returns an empty list while the library is not
            // loaded.
            if (ParametricSectionsLoaded)
            {
                try
                {
                    foreach (ParametricSectionDataContainer.Item i in ParametricSectionDatabase.Items)
                    {
                        if (GetInLocation(i.Overview, loc)) l.Add(i.Overview);
                    }
                }
                catch (Exception)
                {
                    // ignore!
                }
            }

            return l;
        }

        /// <summary>
        /// Gets the location set in the parametric section overview on the specified ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        public bool GetParametricSectionInLocation(Guid ID, ItemLocation loc)
        {
            ParametricSectionOverviewItem overview = GetParametricSectionOverview(ID);
            if (overview == null) return false;
            return GetInLocation(overview, loc);
        }

        /// <summary>
        /// Sets the location set in the parametric section overview on the specified ID, optional removal from the 
        /// parametric section database is possible
        /// This function does not check whether the material actually exists or will not exist, so be sure to call it with 
        /// care!
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="value"></param>
        public void SetParametricSectionInLocation(Guid ID, ItemLocation loc, bool value, bool removeIfUnused)
        {
            ParametricSectionOverviewItem overview = GetParametricSectionOverview(ID);
            if (overview != null)
            {
                // Location bits are changed before the optional SaveItem, so the save sees the new
                // location.
                SetInLocation(overview, loc, value);
                if (removeIfUnused) ParametricSectionDatabase.SaveItem(GetParametricSection(ID));
            }
        }

        /// <summary>
        /// Sets the location set in the parametric section overview on the specified ID, optional removal from the 
        /// parametric section database is possible
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <param name="value"></param>
        public void SetParametricSectionInLocation(ParametricSectionOverviewItem item, ItemLocation location, bool value, bool removeIfUnused)
        {
            if (item != null)
            {
                SetInLocation(item, location, value);
                if (removeIfUnused) ParametricSectionDatabase.SaveItem(GetParametricSection(item.ID));
            }
        }

        /// <summary>
        /// Finds a parametric section by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInParametricSections(AliasedString name, List<ParametricSectionOverviewItem> items, out KeyValuePair<Guid, KeyStringValue> res)
        {
            List<IItem> i = new List<IItem>();
            // The overview items are copied into an IItem list because FindFirstName takes
            // List<IItem>. Order is kept, so the earliest match wins.
            foreach (ParametricSectionOverviewItem p in items) i.Add(p);
            return FindFirstName(name, i, out res);
        }
        #endregion
        #region CustomSections
        // gets the index of the custom section in the list of custom sections, 
        // uses cache to prevent excessive iterating
        private object _customseccachelock = new object();
        private int IndexOfCustomSection(Guid ID)
        {
            // This follows the same cached-index rules as IndexOfMaterial.
            if (CustomSectionsLoaded)
            {
                if (_customsectionindexcache.ContainsKey(ID))
                {
                    int i = _customsectionindexcache[ID];
                    if (i < CustomSectionDatabase.Items.Count && CustomSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        return i;
                    }
                }
                for (int i = 0; i < CustomSectionDatabase.Items.Count; i++)
                {
                    if (CustomSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        // custom section found! lets cache it!
                        lock (_customseccachelock)
                        {
                            if (_customsectionindexcache.ContainsKey(ID)) _customsectionindexcache[ID] = i;
                            else _customsectionindexcache.Add(ID, i);
                        }

                        // now return the index
                        return i;
                    }
                }
            }

            // custom section not found or database not loaded
            // remove the ID from the customsectionindexcache if it's in there
            // this is necessary because this function may return array out of bounds and thus can't uniquely identify a 
            // custom section
            if (_customsectionindexcache.ContainsKey(ID))
            {
                lock (_customseccachelock)
                {
                    _customsectionindexcache.Remove(ID);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the custom section item from the database if loaded, or null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Data.CustomSectionItem GetCustomSectionDataItem(Guid ID, int version)
        {
            int i = IndexOfCustomSection(ID);
            if (i != -1)
            {
                // A version of -1 gives the current state. Any other value changes the shared edit
                // model's SelectedVersion before reading it.
                if (version == -1)
                    return CustomSectionDatabase.Items[i].Model.CurrentState.Item.Data;
                else
                {
                    CustomSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return CustomSectionDatabase.Items[i].Model.SelectedVersionState.Item.Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the latest version of the custom section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public CustomSectionItem GetCustomSectionItem(Guid ID, int version)
        {
            int i = IndexOfCustomSection(ID);
            if (i != -1)
            {
                // The same version rules apply, and selecting a non-current version persists on
                // the edit model.
                if (version == -1)
                {
                    return CustomSectionDatabase.Items[i].Model.CurrentState.Item;
                }
                else
                {
                    CustomSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return CustomSectionDatabase.Items[i].Model.SelectedVersionState.Item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the overview of the custom section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public CustomSectionOverviewItem GetCustomSectionOverview(Guid ID)
        {
            int i = IndexOfCustomSection(ID);
            if (i != -1)
            {
                return CustomSectionDatabase.Items[i].Overview;
            }
            return null;
        }

        /// <summary>
        /// Gets the edit model of the custom section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public CustomSectionDataContainer.EditModel GetCustomSectionEditModel(Guid ID)
        {
            int i = IndexOfCustomSection(ID);
            if (i != -1)
            {
                return CustomSectionDatabase.Items[i].Model;
            }
            return null;
        }

        /// <summary>
        /// Gets the value set of the custom section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public CustomSectionDataContainer.Item GetCustomSection(Guid ID)
        {
            int i = IndexOfCustomSection(ID);
            if (i != -1)
            {
                return CustomSectionDatabase.Items[i];
            }
            return null;
        }


        /// <summary>
        /// Gets the custom items that are inside the specified location
        /// </summary>
        /// <returns></returns>
        public List<CustomSectionOverviewItem> GetCustomSectionsInLocation(ItemLocation loc)
        {
            List<CustomSectionOverviewItem> l = new List<CustomSectionOverviewItem>();
            // An empty list is returned while custom sections are not loaded.
            if (CustomSectionsLoaded)
            {
                try
                {
                    foreach (CustomSectionDataContainer.Item i in CustomSectionDatabase.Items)
                    {
                        if (GetInLocation(i.Overview, loc)) l.Add(i.Overview);
                    }
                }
                catch (Exception)
                {
                    // ignore!
                }
            }
            return l;
        }

        /// <summary>
        /// Gets the location set in the custom section overview on the specified ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        public bool GetCustomSectionInLocation(Guid ID, ItemLocation loc)
        {
            CustomSectionOverviewItem overview = GetCustomSectionOverview(ID);
            if (overview == null) return false;
            return GetInLocation(overview, loc);
        }

        /// <summary>
        /// Sets the location set in the custom section overview on the specified ID, optional removal from the 
        /// custom section database is possible.
        /// This function does not check whether the material actually exists or will not exist, so be sure to call it with 
        /// care!
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="value"></param>
        public void SetCustomSectionInLocation(Guid ID, ItemLocation loc, bool value, bool removeIfUnused)
        {
            CustomSectionOverviewItem overview = GetCustomSectionOverview(ID);
            if (overview != null)
            {
                SetInLocation(overview, loc, value);
                if (removeIfUnused) CustomSectionDatabase.SaveItem(GetCustomSection(ID));
            }
        }

        /// <summary>
        /// Sets the location set in the custom section overview on the specified ID, optional removal from the 
        /// custom section database is possible.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <param name="value"></param>
        public void SetCustomSectionInLocation(CustomSectionOverviewItem item, ItemLocation location, bool value, bool removeIfUnused)
        {
            if (item != null)
            {
                SetInLocation(item, location, value);
                if (removeIfUnused) CustomSectionDatabase.SaveItem(GetCustomSection(item.ID));
            }
        }

        /// <summary>
        /// Finds a custom section by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInParametricSections(AliasedString name, List<CustomSectionOverviewItem> items, out KeyValuePair<Guid, KeyStringValue> res)
        {
            List<IItem> i = new List<IItem>();
            // Despite the name, this overload searches the given custom section overviews.
            foreach (CustomSectionOverviewItem p in items) i.Add(p);
            return FindFirstName(name, i, out res);
        }
        #endregion
        #region VariableSections
        // gets the index of the variable section in the list of variable sections, 
        // uses cache to prevent excessive iterating
        private object _varseccachelock = new object();
        private int IndexOfVariableSection(Guid ID)
        {
            // This follows the same cached-index rules as IndexOfMaterial.
            if (VariableSectionsLoaded)
            {
                if (_variablesectionindexcache.ContainsKey(ID))
                {
                    int i = _variablesectionindexcache[ID];
                    if (i < VariableSectionDatabase.Items.Count && VariableSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        return i;
                    }
                }
                for (int i = 0; i < VariableSectionDatabase.Items.Count; i++)
                {
                    if (VariableSectionDatabase.Items[i].Overview.ID == ID)
                    {
                        // variable section found! lets cache it!
                        lock (_varseccachelock)
                        {
                            if (_variablesectionindexcache.ContainsKey(ID)) _variablesectionindexcache[ID] = i;
                            else _variablesectionindexcache.Add(ID, i);
                        }

                        // now return the index
                        return i;
                    }
                }
            }

            // variable section not found or database not loaded
            // remove the ID from the variablesectionindexcache if it's in there
            // this is necessary because this function may return array out of bounds and thus can't uniquely identify a 
            // variable section
            if (_variablesectionindexcache.ContainsKey(ID))
            {
                lock (_varseccachelock)
                {
                    _variablesectionindexcache.Remove(ID);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the variable section item from the database if loaded, or null otherwise
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Data.VariableSectionItem GetVariableSectionDataItem(Guid ID, int version)
        {
            int i = IndexOfVariableSection(ID);
            if (i != -1)
            {
                // A version of -1 gives the current state. Other values change the shared edit
                // model's SelectedVersion.
                if (version == -1)
                    return VariableSectionDatabase.Items[i].Model.CurrentState.Item.Data;
                else
                {
                    VariableSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return VariableSectionDatabase.Items[i].Model.SelectedVersionState.Item.Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the latest version of the variable section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public VariableSectionItem GetVariableSectionItem(Guid ID, int version)
        {
            int i = IndexOfVariableSection(ID);
            if (i != -1)
            {
                // The same version rules apply as in GetVariableSectionDataItem.
                if (version == -1)
                {
                    return VariableSectionDatabase.Items[i].Model.CurrentState.Item;
                }
                else
                {
                    VariableSectionDatabase.Items[i].Model.SelectedVersion = version;
                    return VariableSectionDatabase.Items[i].Model.SelectedVersionState.Item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the overview of the variable section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public VariableSectionOverviewItem GetVariableSectionOverview(Guid ID)
        {
            int i = IndexOfVariableSection(ID);
            if (i != -1)
            {
                return VariableSectionDatabase.Items[i].Overview;
            }
            return null;
        }

        /// <summary>
        /// Gets the edit model of the variable section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public VariableSectionDataContainer.EditModel GetVariableSectionEditModel(Guid ID)
        {
            int i = IndexOfVariableSection(ID);
            if (i != -1)
            {
                return VariableSectionDatabase.Items[i].Model;
            }
            return null;
        }

        /// <summary>
        /// Gets the value set of the variable section with the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public VariableSectionDataContainer.Item GetVariableSection(Guid ID)
        {
            int i = IndexOfVariableSection(ID);
            if (i != -1)
            {
                return VariableSectionDatabase.Items[i];
            }
            return null;
        }


        /// <summary>
        /// Gets the variable items that are inside the specified location
        /// </summary>
        /// <returns></returns>
        public List<VariableSectionOverviewItem> GetVariableSectionsInLocation(ItemLocation loc)
        {
            List<VariableSectionOverviewItem> l = new List<VariableSectionOverviewItem>();
            // An empty list is returned while variable sections are not loaded.
            if (VariableSectionsLoaded)
            {
                try
                {
                    foreach (VariableSectionDataContainer.Item i in VariableSectionDatabase.Items)
                    {
                        if (GetInLocation(i.Overview, loc)) l.Add(i.Overview);
                    }
                }
                catch (Exception)
                {
                    // ignore!
                }
            }

            return l;
        }

        /// <summary>
        /// Gets the location set in the variable section overview on the specified ID
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="loc"></param>
        /// <returns></returns>
        public bool GetVariableSectionInLocation(Guid ID, ItemLocation loc)
        {
            VariableSectionOverviewItem overview = GetVariableSectionOverview(ID);
            if (overview == null) return false;
            return GetInLocation(overview, loc);
        }

        /// <summary>
        /// Sets the location set in the variable section overview on the specified ID, optional removal from the variable 
        /// section database is possible
        /// This function does not check whether the material actually exists or will not exist, so be sure to call it with 
        /// care!
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="value"></param>
        public void SetVariableSectionInLocation(Guid ID, ItemLocation loc, bool value, bool removeIfUnused)
        {
            VariableSectionOverviewItem overview = GetVariableSectionOverview(ID);
            if (overview != null)
            {
                SetInLocation(overview, loc, value);
                if (removeIfUnused) VariableSectionDatabase.SaveItem(GetVariableSection(ID));
            }
        }

        /// <summary>
        /// Sets the location set in the variable section overview on the specified ID, optional removal from the variable 
        /// section database is possible
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <param name="value"></param>
        public void SetVariableSectionInLocation(VariableSectionOverviewItem item, ItemLocation location, bool value, bool removeIfUnused)
        {
            if (item != null)
            {
                SetInLocation(item, location, value);
                if (removeIfUnused) VariableSectionDatabase.SaveItem(GetVariableSection(item.ID));
            }
        }

        /// <summary>
        /// Finds a variable section by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInParametricSections(AliasedString name, List<VariableSectionOverviewItem> items, out KeyValuePair<Guid, KeyStringValue> res)
        {
            List<IItem> i = new List<IItem>();
            // Despite the name, this overload searches the given variable section overviews.
            foreach (VariableSectionOverviewItem p in items) i.Add(p);
            return FindFirstName(name, i, out res);
        }
        #endregion
        #region Multiple Location Sections
        /// <summary>
        /// Returns a list of IDs that are visible in the model
        /// </summary>
        /// <returns></returns>
        public List<Guid> SectionsInProject(bool onlyVisible = true)
        {
            // All three libraries must already exist, because none is checked for null here. IDs
            // come out grouped as parametric, then custom, then variable.
            List<Guid> l = new List<Guid>();

            // parametrics
            for (int i = 0; i < ParametricSectionDatabase.Items.Count; i++)
            {
                if (GetInLocation(ParametricSectionDatabase.Items[i].Overview, ItemLocation.Project))
                {
                    // With onlyVisible set, only project sections whose DatabaseStatus is Visible are
                    // kept. With it cleared, every project section is kept.
                    if (!onlyVisible || ParametricSectionDatabase.Items[i].Overview.DatabaseStatus == DatabaseStatus.Visible)
                    {
                        l.Add(ParametricSectionDatabase.Items[i].Overview.ID);
                    }
                }
            }

            // customs
            for (int i = 0; i < CustomSectionDatabase.Items.Count; i++)
            {
                if (GetInLocation(CustomSectionDatabase.Items[i].Overview, ItemLocation.Project))
                {
                    if (!onlyVisible || CustomSectionDatabase.Items[i].Overview.DatabaseStatus == DatabaseStatus.Visible)
                    {
                        l.Add(CustomSectionDatabase.Items[i].Overview.ID);
                    }
                }
            }

            // variables
            for (int i = 0; i < VariableSectionDatabase.Items.Count; i++)
            {
                if (GetInLocation(VariableSectionDatabase.Items[i].Overview, ItemLocation.Project))
                {
                    if (!onlyVisible || VariableSectionDatabase.Items[i].Overview.DatabaseStatus == DatabaseStatus.Visible)
                    {
                        l.Add(VariableSectionDatabase.Items[i].Overview.ID);
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Returns a list of sections that cannot be removed from the databases
        /// </summary>
        /// <returns></returns>
        private List<IItem> GetReadOnlySections()
        {
            List<IItem> l = new List<IItem>();
            // Only items in the Team location that are also ReadOnly are collected. Unloaded
            // libraries contribute nothing, because their InLocation calls return empty lists.
            List<ParametricSectionOverviewItem> parametrics = GetParametricSectionsInLocation(ItemLocation.Team);
            List<CustomSectionOverviewItem> customs = GetCustomSectionsInLocation(ItemLocation.Team);
            List<VariableSectionOverviewItem> variables = GetVariableSectionsInLocation(ItemLocation.Team);
            foreach (ParametricSectionOverviewItem item1 in parametrics)
            {
                if (item1.ReadOnly)
                {
                    l.Add(item1);
                }
            }
            foreach (CustomSectionOverviewItem item2 in customs)
            {
                if (item2.ReadOnly)
                {
                    l.Add(item2);
                }
            }
            foreach (VariableSectionOverviewItem item3 in variables)
            {
                if (item3.ReadOnly)
                {
                    l.Add(item3);
                }
            }
            return l;
        }

        /// <summary>
        /// Finds first name in sections
        /// </summary>
        /// <param name="name"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInSections(AliasedString name, out KeyValuePair<Guid, KeyStringValue> res)
        {
            // The search covers read-only team sections only, in parametric, custom, variable
            // order.
            List<IItem> l = GetReadOnlySections();
            return FindFirstName(name, l, out res);
        }

        /// <summary>
        /// Finds first name in sections
        /// </summary>
        /// <param name="name"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool FindNameInSections(string name, out KeyValuePair<Guid, KeyStringValue> res)
        {
            List<IItem> l = GetReadOnlySections();
            return FindFirstName(name, l, out res);
        }

        /// <summary>
        /// Finds first name in sections
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool FindNameInSections(string name)
        {
            KeyValuePair<Guid, KeyStringValue> k;
            return FindNameInSections(name, out k);
        }

        /// <summary>
        /// Updates the user section title to something more appropriate
        /// </summary>
        /// <param name="name"></param>
        public void UpdateUserSectionName(AliasedString name)
        {
            KeyValuePair<Guid, KeyStringValue> k;
            // The caller's object is changed in place. On a clash its aliases are cleared and "
            // [Copy]" is appended, so "IPE 200" becomes "IPE 200 [Copy]". The new name is not
            // checked again.
            if(FindNameInSections(name, out k))
            {
                name.Aliases.Clear();
                name.Default = name.Default + " [Copy]";
            }
        }

        /// <summary>
        /// Sets the location set in the section overview on the specified ID, optional removal from the 
        /// section database is possible.
        /// This function does not check whether the item actually exists or will not exist, so be sure to call it with 
        /// care!
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="value"></param>
        public void SetSectionInLocation(Guid ID, ItemLocation loc, bool value, bool removeIfUnused)
        {
            IItem overview = null;
            // The ID is looked up in the order parametric, custom, variable, and only the first
            // library holding it is updated. An unknown ID does nothing.
            overview = GetParametricSectionOverview(ID);
            if (overview == null)
            {
                overview = GetCustomSectionOverview(ID);
                if (overview == null)
                {
                    overview = GetVariableSectionOverview(ID);
                    if (overview != null) SetVariableSectionInLocation((VariableSectionOverviewItem)overview, loc, value, removeIfUnused);
                }
                else SetCustomSectionInLocation((CustomSectionOverviewItem)overview, loc, value, removeIfUnused);
            }
            else SetParametricSectionInLocation((ParametricSectionOverviewItem)overview, loc, value, removeIfUnused);
        }
        #endregion
        #region Sections_Other
        public void DeleteItem(Guid ID)
        {
            // Deletion follows the same library order, removes from at most one library, and
            // ignores an unknown ID.
            ParametricSectionDataContainer.Item parametricitem = GetParametricSection(ID);
            if (parametricitem == null)
            {
                CustomSectionDataContainer.Item customitem = GetCustomSection(ID);
                if (customitem == null)
                {
                    VariableSectionDataContainer.Item variableitem = GetVariableSection(ID);
                    if (variableitem != null) VariableSectionDatabase.DeleteItem(variableitem);
                }
                else CustomSectionDatabase.DeleteItem(customitem);
            }
            else ParametricSectionDatabase.DeleteItem(parametricitem);
        }

        /// <summary>
        /// Loads the parametric section database
        /// </summary>
        public void LoadParametricSectionDatabase()
        {
            if (ParametricSectionDatabase == null)
            {
                // The library is created with AutoLoad and subscribed only on the first call.
                // Later calls reload it.
                ParametricSectionDatabase = _m.Database.AddParametricSectionLibrary("Parametric section database", DataContainerItemOptions.AutoLoad);
                ParametricSectionDatabase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_m_ContainerPropertyChanged);
            }
            else ParametricSectionDatabase.Load();
            // The flag is synced immediately only when the library is already loaded. Otherwise
            // the DatabaseLoaded event sets it later.
            if (!_parametricsectionsloaded) ParametricSectionsLoaded = ParametricSectionDatabase.DatabaseLoaded;
        }

        /// <summary>
        /// Gets the overview items of the parametric sections that are in the project
        /// </summary>
        /// <returns></returns>
        public List<ParametricSectionOverviewItem> ParametricSectionsInLocation()
        {
            List<ParametricSectionOverviewItem> l = new List<ParametricSectionOverviewItem>();
            // This assumes the parametric library exists. Items whose location includes Project
            // are returned in library order.
            for (int i = 0; i < ParametricSectionDatabase.Items.Count; i++)
            {
                ParametricSectionOverviewItem overview = ParametricSectionDatabase.Items[i].Overview;
                if (GetInLocation(overview, ItemLocation.Project))
                {
                    l.Add(overview);
                }
            }
            return l;
        }

        // event handler when parametric section properties have updated
        private void _selParametricSectiondetails_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SelectedParametricSectionDetails");
        }

        /// <summary>
        /// Loads the custom section database
        /// </summary>
        public void LoadCustomSectionDatabase()
        {
            if(CustomSectionDatabase == null)
            {
                // The library is created and subscribed once. Later calls only reload it.
                CustomSectionDatabase = _m.Database.AddCustomSectionLibrary("Custom section database", DataContainerItemOptions.AutoLoad);
                CustomSectionDatabase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_m_ContainerPropertyChanged);
            }
            else CustomSectionDatabase.Load();
            // The flag is synced now if the library is already loaded. Otherwise the event updates
            // it.
            if(!_customsectionsloaded) CustomSectionsLoaded = CustomSectionDatabase.DatabaseLoaded;
        }

        /// <summary>
        /// Finds the parts that make up the shape of the specified custom section, and adds them to the provided lists
        /// </summary>
        /// <param name="c"></param>
        public void GetCustomSectionParts(CustomSection c, ref List<ParametricSection> parametric, ref List<CustomSection> custom)
        {
            // initialize lists if not done so already
            if (parametric == null) parametric = new List<ParametricSection>();
            // The lists are passed by ref, so lists created here reach the caller. Existing lists
            // are appended to, never cleared.
            if (custom == null) custom = new List<CustomSection>();

            GetCustomSectionParts(c, parametric, custom, new HashSet<Guid>());
        }

        // collects the parts of c, path holds the IDs of the custom sections currently being expanded
        private void GetCustomSectionParts(CustomSection c, List<ParametricSection> parametric, List<CustomSection> custom, HashSet<Guid> path)
        {
            foreach(CustomSectionPart p in ((CustomSection)c).Sections)
            {
                // A part ID is tried as a parametric section first and then as a custom section.
                // IDs found in neither library, including variable sections, are skipped.
                ParametricSectionOverviewItem parametricSection = GetParametricSectionOverview(p.SectionID);
                if (parametricSection != null) 
                {
                    ParametricSection d = parametricSection.Data.Definition as ParametricSection;
                    parametric.Add(d);
                }
                else
                {
                    CustomSectionOverviewItem customsection = GetCustomSectionOverview(p.SectionID);
                    if(customsection != null && customsection.Data.Definition is CustomSection && path.Add(p.SectionID))
                    {
                        CustomSection d = customsection.Data.Definition as CustomSection;
                        // A nested custom section is added before its own parts, so the output
                        // lists the outer section ahead of what it contains.
                        custom.Add(d);

                        // careful for circular dependencies!
                        GetCustomSectionParts(d, parametric, custom, path);
                        path.Remove(p.SectionID);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the variable section database
        /// </summary>
        public void LoadVariableSectionDatabase()
        {
            if (VariableSectionDatabase == null)
            {
                // The library is created and subscribed once. Later calls only reload it.
                VariableSectionDatabase = _m.Database.AddVariableSectionLibrary("Variable section database", DataContainerItemOptions.AutoLoad);
                VariableSectionDatabase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_m_ContainerPropertyChanged);
            }
            else VariableSectionDatabase.Load();
            // The flag is synced now if the library is already loaded. Otherwise the event updates
            // it.
            if (!_variablesectionsloaded) VariableSectionsLoaded = VariableSectionDatabase.DatabaseLoaded;
        }
        #endregion
    }
    #endregion
}
