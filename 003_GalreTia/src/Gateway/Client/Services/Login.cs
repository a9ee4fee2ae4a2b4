/*
 * Keeps a client session with the gateway service over a named pipe. The constructor copies the
 * identity and versions of a GatewayClient into a Contracts.Remoting.Client record, installs a new
 * remote proxy on RemotingBase.Instance and follows that proxy's availability through IsRunning.
 * Each operation forwards through Proxy.ServiceRequest with this client's ID and a request name.
 * Register and RefreshConnectionStatus re-raise the returned status as ConnectionStatusChanged. A
 * registration request is remembered, so each time the service becomes available again Register
 * runs anew, until Unregister clears the request.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using GalreTia.Instrumentation;
using GalreTia.Remoting;
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client.Services
{
    using Convert = System.Convert;
   public sealed class Login : Notifier
   {
      /// <summary>
      /// Sent with RequestLogin. Unlike IsRunning, this setter raises a change even when the value
      /// is unchanged, as do UserID and SecurePassword.
      /// </summary>
      string _un = "";
      public string UserName
      {
         get
         { return _un; }
         set
         {
            _un = value;
            OnPropertyChanged("UserName");
         }
      }
      Guid _usrid = new Guid();
      public Guid UserID
      {
         get
         { return _usrid; }
         set
         {
            _usrid = value;
            OnPropertyChanged("UserID");
         }
      }
      /// <summary>
      /// Read only when a login request converts it into a protected string.
      /// </summary>
      SecureString _spw = new SecureString();
      public SecureString SecurePassword
      {
         get
         { return _spw; }
         set
         {
            _spw = value;
            OnPropertyChanged("SecurePassword");
         }
      }
      readonly ILogger _gatewayLogger;
      readonly ILogger _logger;
      /// <summary>
      /// Identifies this client to the service; its ID is sent as the key with every request.
      /// </summary>
      Contracts.Remoting.Client _info = new Contracts.Remoting.Client();
      /// <summary>
      /// Set by Register and cleared by Unregister; checked whenever the service status changes.
      /// </summary>
      bool _registerRequested;
      bool _isRunning = false;
      public bool IsRunning
      {
         get
         { return _isRunning; }
         set
         {
            // Notifies only on a real change, unlike the other properties.
            if (value != _isRunning)
            {
               _isRunning = value;
               OnPropertyChanged("IsRunning");
            }//end if
         }
      }

      public Login(GatewayClient client, ILogger loginLogger, ILogger gatewayLogger)
      {
         _gatewayLogger = gatewayLogger;
         _logger = loginLogger;
         Guid id = client.ID;
         _info.ID = id;
         _info.ClientVersion = client.GatewayClientVersion;
         _info.Version = client.HostVersion;
         _info.SoftwarePlatform = Converters.Convert(client.HostType);
         _info.Description = client.Description;
         // The proxy lives on the shared RemotingBase.Instance, and every method reads it back
         // from there rather than keeping its own reference. IsRunning is seeded from the proxy
         // before the status handler is attached.
         RemotingBase.Instance.Proxy = new RemoteClientProxy<IGalreTiaService>(
            LogDebugGateway, LogErrorGateway, "GalreTiaServicePipe", id,
            proxy => proxy.IsGatewaySQLInstanceRunning());
         IsRunning = RemotingBase.Instance.Proxy.IsServiceAvailable;
         RemotingBase.Instance.Proxy.ServiceStatusChanged += DoOnServiceStatusChanged;
      }//end constructor

      private void DoOnServiceStatusChanged(object sender, StatusEventArgs args)
      {
         // When the service reports it is available and a registration is outstanding,
         // registration is repeated. Register leaves the flag set, so every later return to
         // availability registers again.
         IsRunning = args.IsServiceAvailable;
         //check if registration must be performed
         if (_isRunning && _registerRequested == true)
            Register();//end if
      }//end method

      public List<String> GetAllUserNames()
      {
         _logger.InfoOrSkip("GetAllUserNames");
         return RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.GetAllUserNames(_info.ID), "GetAllUserNames");
      }//end method

      public Boolean PasswordNeeded(string name)
      {
         return RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.PasswordNeeded(_info.ID, name), "PasswordNeeded");
      }//end method

      public bool AutoLoginPossible()
      {
         return RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.AutoLoginPossible(_info.ID), "AutoLoginPossible");
      }//end method

      public void Register()
      {
         _logger.InfoOrSkip("Register");
         _registerRequested = true;
         // The flag is set before the request, so a registration made while the service is down is
         // retried on the next change to available. The channel is reset for this client ID before
         // Register is sent.
         RemotingBase.Instance.ResetChannel(_info.ID);
         ConnectionStatus csr = RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.Register(_info, RemotingBase.Instance.Sink), "Register");
         OnConnectionStatusChanged(csr);
      }//end method

      public void Unregister()
      {
         _logger.InfoOrSkip("Unregister");
         // The flag is cleared before the request, so later status changes do not re-register. The
         // proxy is closed after the unregister call.
         _registerRequested = false;
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.Unregister(_info.ID), "Unregister");
         RemotingBase.Instance.Proxy.Close();
      }//end method

      public void UpdateDescription(string descr)
      {
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.UpdateDescription(_info.ID, descr), "UpdateDescription");
      }//end method

      /// <summary>
      /// Copies the SecureString into an unmanaged UTF-16 buffer, then into a managed string and
      /// its bytes. The finally block zeroes and frees the unmanaged buffer even if a conversion
      /// throws. The bytes are protected with DPAPI at LocalMachine scope and no extra entropy, so
      /// decryption is bound to this machine rather than to one user account. The result is Base64
      /// text.
      /// </summary>
      string TransformedSecurePassword()
      {
         byte[] result = new byte[0];
         IntPtr pSecureString = IntPtr.Zero;
         try
         {
            pSecureString = Marshal.SecureStringToGlobalAllocUnicode(SecurePassword);
            result = Encoding.Unicode.GetBytes(Marshal.PtrToStringUni(pSecureString));
         }//end try
         finally
         { Marshal.ZeroFreeGlobalAllocUnicode(pSecureString); }//end finally
         byte[] barray = ProtectedData.Protect(result, null, DataProtectionScope.LocalMachine);
         return Convert.ToBase64String(barray);
      }//end method

      public void RequestLogin()
      {
         _logger.InfoOrSkip("RequestLogin");
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.RequestLogin(_info.ID, UserName, TransformedSecurePassword()), "RequestLogin");
      }//end method

      public void RequestLogout()
      {
         _logger.InfoOrSkip("RequestLogout");
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.RequestLogout(_info.ID), "RequestLogout");
      }//end method

      public void RefreshConnectionStatus()
      {
         // A null status from the service raises no event; see OnConnectionStatusChanged.
         ConnectionStatus csr = RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.GetConnectionStatus(_info.ID), "GetConnectionStatus");
         OnConnectionStatusChanged(csr);
      }//end method

      public void RefreshPendingDownloads()
      {
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.RefreshPendingDownloads(_info.ID), "RefreshPendingDownloads");
      }//end method

      public List<GatewayClient> GetAllClients()
      {
         // The lambda fills res through the closure. It ignores its proxy argument and calls
         // ServerReference directly, wrapping each returned record in a new GatewayClient. If the
         // lambda does not run, the empty list is returned.
         List<GatewayClient> res = new List<GatewayClient>();
         RemotingBase.Instance.Proxy.ServiceRequest(
            proxy =>
            {
               List<Contracts.Remoting.Client> lst = RemotingBase.Instance.ServerReference.GetAllClients(_info.ID);
               foreach (Contracts.Remoting.Client cli in lst)
                  res.Add(new GatewayClient(cli));
            }, "GetAllClients");
         return res;
      }//end method

      public string GetGatewaySQLInstanceName()
      {
         return RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.GetGatewaySQLInstanceName(), "GetGatewaySQLInstanceName");
      }//end method

      public bool IsGatewaySQLInstanceRunning()
      {
         return RemotingBase.Instance.Proxy.ServiceRequest(
            proxy => proxy.IsGatewaySQLInstanceRunning(),
            "IsGatewaySQLInstanceRunning", false);
      }//end method

      /// <summary>
      /// DO NOT USE DIRECLY
      /// Used by other classes in this assembly to keep the physical connection to the gateway alive.
      /// </summary>
      internal void Heartbeat()
      {
         // Does nothing when no server reference is present.
         if (RemotingBase.Instance.ServerReference != null)
            RemotingBase.Instance.ServerReference.Heartbeat();
      }//end method

      /// <summary>
      /// Given to the proxy as its debug and error callbacks, so proxy messages go to the gateway
      /// logger and not to the login logger.
      /// </summary>
      void LogDebugGateway(string message)
      { _gatewayLogger.DebugOrSkip(message); }
      void LogErrorGateway(string message, string stackTrace)
      { _gatewayLogger.ErrorOrSkip(message, stackTrace); }

      public event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged;
      void OnConnectionStatusChanged(ConnectionStatus cs)
      {
         // The event is raised only when a handler is attached and the status is non-null.
         if (ConnectionStatusChanged != null && cs != null)
            ConnectionStatusChanged(this, new ConnectionStatusChangedEventArgs(cs));
      }//end method

   }//end class
}//end namespace
