/*
 * Client-side model that connects to the gateway, mirrors its login, user, team, client and
 * database state into observable properties and collections, and sends, downloads or removes
 * exchange packages. Construction picks a logger provider, creates the Login, Database and
 * Exchange services and subscribes to the remoting singleton's message and error events.
 * Connection status updates from the login service pass through a buffer into
 * UpdateLoginInformation. That method sets the online and auth flags, the current user and the
 * Users and Teams lists. Incoming gateway messages are dispatched by title to refresh clients,
 * login status or database items, then forwarded to GatewayMessageReceived.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using GalreTia.Gateway.Client.Services;
using GalreTia.Gateway.Client.Library;
using GalreTia.Instrumentation;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Result;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Instrumentation.Log4Net;

namespace GalreTia.Gateway.Client {
  public class Model : Notifier {
    #region Internal state

    /// <summary>
    /// Also compared against the names raised by LoginService.PropertyChanged in
    /// InitializeServices, so it must match the Login service's property name as well as this
    /// class's.
    /// </summary>
    private const string IsRunningPropertyName = "IsRunning";
    private const string IsOnlinePropertyName = "IsOnline";
    private const string IsAuthenticatedPropertyName = "IsAuthenticated";

    private const string ConfigFileNameStart = "log";
    private const string ConfigExtension = "config";
    private const string AppenderName = "peekLogAppender";

    /// <summary>
    /// Passed to GatewayClient alongside the caller's optional version, so both reach
    /// ClientInformation.
    /// </summary>
    private static readonly Version _clientVersion = new Version(3, 0, 0, 0);
    /// <summary>
    /// Root folder under which CreateDefaultLoggerProvider looks for a per-host-type log.config.
    /// </summary>
    private static readonly string _galretiaAppData = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
      "GalreTia"
    );

    private readonly ILoggerProvider _loggerProvider;
    private readonly ILogger _modelLogger;

    /// <summary>
    /// Raw flags. IsOnline and IsAuthenticated combine them, so online requires running and
    /// authenticated requires online.
    /// </summary>
    private bool _isRunning;
    private bool _isAuth;
    private bool _isOnline;

    private bool _isDbLoaded;

    private User _currentUser;

    /// <summary>
    /// Exchange calls, client resets, login updates and message handling each run under their own
    /// lock object.
    /// </summary>
    private readonly object _clientslock = new object();
    private readonly object _exchangelock = new object();
    private readonly object _loginlock = new object();
    private readonly object _messageReceiveLock = new object();

    /// <summary>
    /// Holds ConnectionStatusChangedEventArgs queued by the LoginService handler and hands each one
    /// to the callback set in the constructor.
    /// </summary>
    private readonly Buffer<ConnectionStatusChangedEventArgs> _connectionStatusBuffer;

    public bool IsRunning {
      get { return _isRunning; }
      // Only a real change notifies. Starting refreshes connection status and all database items
      // and then reads the completeness flag; stopping clears the database flag and both
      // connection flags.
      private set {
        if (_isRunning == value)
          return;

        _isRunning = value;

        OnPropertyChanged(IsRunningPropertyName);

        if (_isRunning) {
          LoginService.RefreshConnectionStatus();

          Database.RefreshAllDatabaseItems();

          IsDatabaseLoaded = DatabaseService.IsDatabaseComplete();
        } else {
          IsDatabaseLoaded = false;

          // Set raises IsOnline or IsAuthenticated only for flags that were true before stopping.
          Set(false, false);
        }
      }
    }

    public bool IsAuthenticated {
      // Requires both running and online; for example, _isAuth left true while stopped still reads
      // false here.
      get { return IsOnline && _isAuth; }
    }

    public bool IsOnline {
      get { return _isRunning && _isOnline; }
    }

    public bool IsDatabaseLoaded {
      get { return _isDbLoaded; }
      private set {
        if (_isDbLoaded == value)
          return;

        _isDbLoaded = value;

        OnPropertyChanged("IsDatabaseLoaded");
      }
    }

    public ObservableCollection<User> Users { get; private set; }
    public ObservableCollection<Team> Teams { get; private set; }
    public ObservableCollection<GatewayClient> Clients { get; private set; }

    public User CurrentUser {
      get { return _currentUser; }
      // Notifies only on a real change: null to a user, a user to null, or a user to one that is
      // not Equal to it. Null to null and equal users raise nothing.
      private set {
        if (_currentUser == null) {
          if (value != null) {
            _currentUser = value;

            OnPropertyChanged("CurrentUser");
          }
        } else {
          if (value == null) {
            _currentUser = value;

            OnPropertyChanged("CurrentUser");
          } else if (!_currentUser.Equals(value)) {
            _currentUser = value;

            OnPropertyChanged("CurrentUser");
          }
        }
      }
    }

    public GatewayClient ClientInformation { get; private set; }

    public Login LoginService { get; private set; }
    public Database DatabaseService { get; private set; }
    public Exchange ExchangeService { get; private set; }
    public DatabaseManager Database { get; private set; }

    #endregion Internal state

    #region Constructors and Destructor

    /// <summary>
    /// Each shorter constructor fills in defaults and delegates to the full one: Unknown host,
    /// empty description, a fresh Guid as client ID, and null version and logger provider.
    /// </summary>
    public Model () : this (HostType.Unknown) { }
    public Model (HostType hostType) : this (hostType, "") { }
    public Model (HostType hostType, String description) : this (hostType, description, Guid.NewGuid ()) { }
    public Model (HostType hostType, String description, Version version) : this (hostType, description, Guid.NewGuid (), version) { }
    public Model (HostType hostType, String description, Guid clientId) : this (hostType, description, clientId, null) { }

    public Model (HostType hostType, String description, Guid clientId, Version version) : this (hostType, description, clientId, version, null) { }

    public Model (HostType hostType, String description, Guid clientId, Version version, ILoggerProvider loggerProvider) {
      ClientInformation = new GatewayClient (clientId, hostType, _clientVersion, version) { Description = description };

      // Queued connection statuses reach UpdateLoginInformation through this callback; null
      // entries are dropped.
      _connectionStatusBuffer = new Buffer<ConnectionStatusChangedEventArgs> ((e) => {
        if (e == null)
          return;

        UpdateLoginInformation (e.IsOnline, e.IsAuthenticated, e.Current, e.Users, e.Teams);
      });

      Users = new ObservableCollection<User> ();
      // Every add, remove or clear on each of the three collections re-raises a property change
      // named after the collection itself.
      Users.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs args) => {
        OnPropertyChanged ("Users");
      };

      Teams = new ObservableCollection<Team> ();
      Teams.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs args) => {
        OnPropertyChanged ("Teams");
      };

      Clients = new ObservableCollection<GatewayClient> ();
      Clients.CollectionChanged += (object sender, NotifyCollectionChangedEventArgs args) => {
        OnPropertyChanged ("Clients");
      };

      // Must run before any CreateLogger call, since those read _loggerProvider; without a
      // provider every logger, _modelLogger included, is null.
      _loggerProvider = InitializeLoggerProvider (loggerProvider, hostType, clientId);

      _modelLogger = CreateLogger ("model");

      // Services come last because they need the loggers, and the IsRunning sync inside reads
      // LoginService and Database.
      InitializeServices ();
    }

    private ILoggerProvider InitializeLoggerProvider (
      ILoggerProvider constructorLoggerProvider,
      HostType hostType, Guid clientId
    ) {
      if (constructorLoggerProvider != null)
        return constructorLoggerProvider;

      return CreateDefaultLoggerProvider (hostType, clientId);
    }

    private void InitializeServices () {
      var gatewayLogger = CreateLogger ("gateway");
      var loginLogger = CreateLogger ("model.login");
      var databaseLogger = CreateLogger ("model.database");
      var exchangeLogger = CreateLogger ("model.exchange");

      LoginService = new Login (ClientInformation, loginLogger, gatewayLogger);
      DatabaseService = new Database (ClientInformation, databaseLogger);
      ExchangeService = new Exchange (ClientInformation, exchangeLogger);

      // Subscribes to the shared remoting singleton; messages and errors arrive through the two
      // handlers in the EventHandler region.
      RemotingBase.Instance.MessageReceived += new EventHandler<Services.MessageEventArgs>(Model_MessageReceived);
      RemotingBase.Instance.ErrorReceived += Model_ErrorReceived;

      // Created before IsRunning is assigned, because the IsRunning setter calls
      // Database.RefreshAllDatabaseItems. The lambda lets the manager read the current running
      // state whenever it needs it.
      Database = new DatabaseManager (DatabaseService, () => _isRunning);

      // Initial sync with the login service; later changes follow through the PropertyChanged
      // handler below.
      IsRunning = LoginService.IsRunning;
      LoginService.PropertyChanged += (s, e) => {
        if (e.PropertyName == IsRunningPropertyName)
          IsRunning = LoginService.IsRunning;
      };

      // Statuses are queued instead of applied directly; null arguments are neither logged nor
      // queued.
      LoginService.ConnectionStatusChanged += (s, e) => {
        if (e != null) {
          _modelLogger.TraceOrSkip(
              "MODEL: connection status change enqueued; auth " + e.IsAuthenticated + "; online " + e.IsOnline
            );
          _connectionStatusBuffer.Enqueue(e);
        }
      };
    }

    /// <summary>
    /// Reads &lt;LocalApplicationData&gt;\GalreTia\&lt;hostType&gt;\log.config. If the folder or
    /// file is missing, it returns null and logging stays off. The log file is renamed per client,
    /// e.g. "Diamonds-&lt;clientId&gt;.log" in the same folder, so clients of one host type write
    /// to separate files.
    /// </summary>
    private static ILoggerProvider CreateDefaultLoggerProvider (HostType hostType, Guid clientId) {
      var folder = Path.Combine (_galretiaAppData, hostType.ToString ());

      if (!Directory.Exists (folder))
        return null;

      var filename = Path.Combine (folder, ConfigFileNameStart + "." + ConfigExtension);
      if (!File.Exists (filename))
        return null;

      var configService = new ConfigurationService ();

      var name = hostType + "-" + clientId;
      var provider = configService.CreateFromXml (name, filename);
      var logName = Path.Combine (folder, name + ".log");
      configService.UpdateFileName(name, AppenderName, logName);

      return provider;
    }

    /// <summary>
    /// Returns null when no provider exists, so every logger built here may be null.
    /// </summary>
    private ILogger CreateLogger (string name) {
      if (_loggerProvider != null)
        return _loggerProvider.Get (name);

      return null;
    }

    #endregion Constructors and Destructor

    #region Methods

    public void Start () {
      _modelLogger.DebugOrSkip ("Starting Gateway Client");

      LoginService.Register ();
    }

    public void Stop () {
      _modelLogger.DebugOrSkip("Stopping Gateway Client");

      LoginService.Unregister();

      _modelLogger.TraceOrSkip("Gateway Client stopped successfully");
    }

    public void ResetClients () {
      // Serializes resets, which can also be triggered by a ClientsChanged message during message
      // handling.
      lock (_clientslock) {
        ResetClientsImpl ();
      }
    }

    private void ResetClientsImpl () {
      _modelLogger.TraceOrSkip ("ResetClients");

      // Clears, then re-adds every client returned by the login service, so subscribers see one
      // reset followed by one add per client.
      Clients.Clear ();

      var gwClients = LoginService.GetAllClients ();
      foreach (GatewayClient c in gwClients) {
        Clients.Add (c);
      }
    }

    public List<String> GetAllUserNames () {
      return LoginService.GetAllUserNames ();
    }

    public byte[] GetModel (Guid packageid) {
      byte[] r;
      // Download, remove and send share _exchangelock, so only one exchange operation runs at a
      // time on this model.
      lock (_exchangelock) {
        r = ExchangeService.DownloadPackage (packageid);
      }
      return r;
    }

    public void RemoveModel (Guid packageid) {
      lock (_exchangelock) {
        ExchangeService.RemovePackage (packageid);
      }
    }

    public void SendModel (byte[] file, string targetuser, string targetplatform, List<Message.Chapter.IParagraph> parameters) {
      lock (_exchangelock) {
        SendModelImpl (file, targetuser, targetplatform, parameters);
      }
    }

    /// <summary>
    /// Builds an exchange request from this client to targetuser on the named platform and uploads
    /// file with it.
    /// </summary>
    private void SendModelImpl (byte[] file, string targetuser, string targetplatform, List<Message.Chapter.IParagraph> parameters) {
      var hosttype = HostType.Unknown;
      var i = 0;
      var types = Enum.GetValues (typeof (HostType)) as HostType[];
      // Case-insensitive match of targetplatform against the enum names, stopping at the first
      // hit. For example, "powerconnect" gives HostType.PowerConnect, while an unmatched or null
      // name leaves HostType.Unknown.
      while (hosttype == HostType.Unknown && i < types.Length) {
        var type = types[i++];
        if (String.Compare (targetplatform, type.ToString (), true) == 0) {
          hosttype = type;
        }
      }

      // Import uses this client's own host type and export uses the target's, each mapped to a
      // Guid by ConvertPlatform.
      var importplatform = ConvertPlatform (ClientInformation.HostType);
      var exportplatform = ConvertPlatform (hosttype);

      var m = MessageTools.CreateExchangeRequest (ClientInformation.ID, ClientInformation.HostType, Guid.Empty, hosttype, targetuser);
      MessageTools.SetImportPlugin (m, importplatform, parameters, true);
      MessageTools.SetExportPlugin (m, exportplatform);

      ExchangeService.UploadFile (m, file);
    }

    /// <summary>
    /// Diamonds and PowerConnect each have their own Guid; every other host type, Unknown included,
    /// maps to the default Guid.
    /// </summary>
    private Guid ConvertPlatform (HostType p) {
      switch (p) {
        case HostType.Diamonds: return new Guid("add9491e-fafd-48e1-8e86-5f43528ae280");
        case HostType.PowerConnect: return new Guid("876514b2-4a71-4bef-9c92-058ac77a13d2");
        default: return new Guid("bb9011c5-a7f0-4578-be7d-8f264ec6f396");
      }
    }

    /// <summary>
    /// When the counts match and IDs agree, changed items are updated in place with UpdateFields,
    /// so the same objects and positions are kept. Otherwise the list is cleared and refilled. IDs
    /// are compared for every item until one does not match. Example: [A,B] with incoming
    /// [A',B], where A' has A's ID, updates A only. Incoming [B,A] or a different count rebuilds
    /// the list.
    /// </summary>
    private void UpdateList<T> (ObservableCollection<T> thiscol, List<T> othercol)
      where T : IIdentifiable, IEquatable<T> {
      // same stays true only while every pair is Equal. okay stays true while each pair is Equal
      // or shares an ID, and the loop stops once okay turns false, so a count mismatch skips it
      // entirely.
      var same = thiscol.Count == othercol.Count;
      var okay = same;
      for (var i = 0; okay && i < othercol.Count; i++) {
        var t = othercol[i];
        var eq = t.Equals (thiscol[i]);
        same &= eq;
        okay &= (eq || othercol[i].ID == thiscol[i].ID);
      }


      if (!same) {
        if (okay) {
          // In-place updates change no membership, so no CollectionChanged fires; that is why
          // UpdateLoginInformationImpl raises the Users and Teams changes itself.
          for (var i = 0; i < thiscol.Count; i++) {
            var t = thiscol[i];
            if (!t.Equals (othercol[i])) {
              thiscol[i].UpdateFields(othercol[i]);
            }
          }
        } else {
          // Clear and each Add raise CollectionChanged, and the constructor's handlers turn each
          // of these into a property change.
          thiscol.Clear ();
          foreach (T u in othercol) {
            thiscol.Add (u);
          }
        }
      }
    }

    private void UpdateLoginInformation (
      bool isOnline, bool isAuthenticated,
      User user, List<User> users, List<Team> teams
    ) {
      // Keeps buffered status updates from interleaving with one another.
      lock (_loginlock) {
        UpdateLoginInformationImpl (isOnline, isAuthenticated, user, users, teams);
      }
    }

    private void UpdateLoginInformationImpl (
      bool isOnline, bool isAuthenticated,
      User user, List<User> users, List<Team> teams
    ) {
      // users and teams are dereferenced here for their counts, so both must be non-null. The
      // string is built even when tracing is off.
      _modelLogger.TraceOrSkip (
          "UpdateLoginInformation: " + isOnline + "; " + isAuthenticated + "; "
        + ( user == null ? "NULL" : user.UserName ) + "; " + users.Count + "; " + teams.Count
      );

      // Flags first, then the user, then the lists, so list change handlers already see the new
      // online and auth state.
      Set (isOnline, isAuthenticated);
      CurrentUser = user;

      UpdateList<User> (Users, users);
      OnPropertyChanged ("Users");

      UpdateList<Team> (Teams, teams);
      OnPropertyChanged ("Teams");
    }

    /// <summary>
    /// Both fields are written before either event fires, so a handler for IsOnline already sees
    /// the new auth flag.
    /// </summary>
    private void Set (bool isOnline, bool isAuthenticated) {
      var onlineChange = !( _isOnline == isOnline );
      var authChange = !( _isAuth == isAuthenticated );

      if (onlineChange)
        _isOnline = isOnline;
      if (authChange)
        _isAuth = isAuthenticated;

      if (onlineChange)
        OnPropertyChanged (IsOnlinePropertyName);

      if (authChange)
        OnPropertyChanged (IsAuthenticatedPropertyName);
    }

    private void UpdateDatabaseItems (Message msg) {
      // Only messages with exactly one chapter are acted on; all others are ignored here.
      if (msg.Body.Count == 1) {
        var chapter = msg.Body[0];
        switch (chapter.Title) {
          // No action is taken while the database is still changing.
          case Message.Chapter.Category.DatabaseIsChanging:
            break;

          // A restore reloads every container of the four material and section kinds, then
          // refreshes all database items.
          case Message.Chapter.Category.DatabaseRestore: {
              foreach (IDataContainer container in Database.GetContainer<MaterialDataContainer> ()) {
                container.Load ();
              }

              foreach (IDataContainer container in Database.GetContainer<ParametricSectionDataContainer> ()) {
                container.Load ();
              }

              foreach (IDataContainer container in Database.GetContainer<CustomSectionDataContainer> ()) {
                container.Load ();
              }

              foreach (IDataContainer container in Database.GetContainer<VariableSectionDataContainer> ()) {
                container.Load ();
              }
              Database.RefreshAllDatabaseItems ();
              break;
            }
          case Message.Chapter.Category.DatabaseChange: {
              // IDs are gathered across all paragraphs first, so each container gets a single
              // UpdateItems call, even with an empty list.
              var materialIds = new List<object> ();
              var sectionIds = new List<object> ();

              foreach (var p in chapter.Paragraphs) {
                switch (p.Key) {
                  case Message.Chapter.ParagraphKey.MaterialID: {
                      materialIds.Add (p.Value);
                      break;
                    }
                  case Message.Chapter.ParagraphKey.SectionID: {
                      sectionIds.Add (p.Value);
                      // Section IDs must be Guid values, or this cast throws. Plate section
                      // libraries are refreshed at once for each ID, while the list keeps the ID
                      // as object.
                      var sectionid = (Guid)p.Value;
                      foreach (var platesection in Database.GetLibrary<PlateSectionOverviewItem, PlateSectionItem, GalreTia.Gateway.Client.Data.PlateSectionItem> ()) {
                        platesection.RefreshDatabaseItem (sectionid);
                      }
                      break;
                    }
                }
              }

              // Material IDs go only to material containers; section IDs go to the parametric,
              // custom and variable section containers.
              foreach (IDataContainer container in Database.GetContainer<MaterialDataContainer> ()) {
                container.UpdateItems (materialIds);
              }

              foreach (IDataContainer container in Database.GetContainer<ParametricSectionDataContainer> ()) {
                container.UpdateItems (sectionIds);
              }

              foreach (IDataContainer container in Database.GetContainer<CustomSectionDataContainer> ()) {
                container.UpdateItems (sectionIds);
              }

              foreach (IDataContainer container in Database.GetContainer<VariableSectionDataContainer> ()) {
                container.UpdateItems (sectionIds);
              }

              break;
            }
        }
      }
    }

    #endregion Methods

    #region EventHandler

    void Model_MessageReceived (object sender, MessageEventArgs args) {
      // Serializes message handling; a ClientsChanged message also takes _clientslock while this
      // lock is held.
      lock (_messageReceiveLock) {
        MessageReceivedImpl (args);
      }
    }

    private void MessageReceivedImpl (MessageEventArgs args) {
      var m = args.Message;

      _modelLogger.DebugOrSkip("Message received (" + ( m.Title ) + ")");

      // The whole message, with every chapter and paragraph, is formatted before tracing, so From
      // and To must be non-null.
      String s = "  From: " + m.From.UserName + " (" + m.From.HostType + ")"
        + "  To  : " + m.To.UserName + " (" + m.To.HostType + ")"
        + Environment.NewLine + "  Title: " + m.Title;

      foreach (var c in m.Body) {
        s += Environment.NewLine + c.Title;
        foreach (var p in c.Paragraphs) {
          s += Environment.NewLine + p.Key + " - " + p.OtherKey + ": " + p.Value;
        }
      }

      _modelLogger.TraceOrSkip (s);

      // Titles not listed change no state but are still forwarded below.
      switch (m.Title) {
        case Message.Header.NotifyUserChanged:
        case Message.Header.ConnectionStatusChanged:
          // User changes and connection changes both re-query the connection status from the login
          // service.
          LoginService.RefreshConnectionStatus ();
          break;
        case Message.Header.ClientsChanged:
          ResetClients ();
          break;
        case Message.Header.NotifyDatabaseChanged:
          UpdateDatabaseItems (m);
          int percentage;
          // The percentage is applied only when the message carries one.
          if (MessageTools.TryGetDatabasePercentageLoaded(m, out percentage)) {
            DatabaseService.PercentageLoaded = percentage;
          }

          break;

        case Message.Header.NotifyDatabaseStatusChanged:
          GalreTia.Gateway.Contracts.Remoting.DatabaseChangeStatus n;
          if (MessageTools.TryGetDatabaseStatus (m, out n)) {
            DatabaseService.DatabaseStatus = n;
            // Loaded only in the Completed status; any other status clears the flag.
            IsDatabaseLoaded = ( n == DatabaseChangeStatus.Completed );
          }

          break;
      }

      // Forwarded after internal handling, so subscribers observe the model already updated.
      OnGatewayMessageReceived (this, args);
    }

    private static bool IsBimExpert (HostType hostType) => ( hostType == HostType.BIMExpert );

    void Model_ErrorReceived (object sender, Services.ErrorEventArgs args) {

      // Logged as a warning with the error's message, then forwarded unchanged to
      // GatewayErrorReceived.
      var msg = "An error occured during a request on Gateway";
      msg += Environment.NewLine + "Details: " + (args.Message);

      _modelLogger.WarnOrSkip (msg);

      OnGatewayErrorReceived (this, args);
    }

    public event EventHandler<Services.ErrorEventArgs> GatewayErrorReceived;

    private void OnGatewayErrorReceived (object sender, Services.ErrorEventArgs args) {
      // Nothing is raised when there are no subscribers.
      if (GatewayErrorReceived != null)
        GatewayErrorReceived (sender, args);
    }

    public event EventHandler<MessageEventArgs> GatewayMessageReceived;

    private void OnGatewayMessageReceived (object sender, MessageEventArgs args) {
      if (GatewayMessageReceived != null)
        GatewayMessageReceived (sender, args);
    }
    #endregion EventHandler
  }
}
