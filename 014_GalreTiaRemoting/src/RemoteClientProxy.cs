/*
 * Client-side wrapper around a .NET Remoting IPC proxy of type TChannel that tracks whether the
 * remote service answers. The constructor runs one heartbeat at once and then starts a timer that
 * repeats it. Each heartbeat and each ServiceRequest takes a shared lock, opens the channel and
 * reference on demand through Open, and runs the caller's delegate against that reference. Success
 * marks the service available. A failed request logs the error, drops the reference, marks the
 * service unavailable and raises ErrorReceived, while a failed heartbeat only drops the reference
 * and marks it unavailable. Status changes raise ServiceStatusChanged and switch the heartbeat
 * interval between 2 and 10 seconds.
 */
using System;
using System.IO;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace GalreTia.Remoting
{
	public class RemoteClientProxy<TChannel> where TChannel : class, IPingable
	{
		#region Delegates and Attributes

		public EventHandler<StatusEventArgs> ServiceStatusChanged;
		public EventHandler<ErrorEventArgs> ErrorReceived;

		/// <summary>
		/// Starts at 2000 ms, the interval used while the service is unavailable.
		/// </summary>
		private readonly Timer _heartbeatTimer = new Timer(2000);

		private readonly string _clientId;
		private readonly Action<string> _debug;

		private readonly Action<string, string> _error;

		/// <summary>
		/// Serialises Open and delegate calls between ServiceRequest callers and the timer-driven
		/// heartbeat thread.
		/// </summary>
		private readonly object _proxyLock = new object();

		private readonly string _servicePortName;

		/// <summary>
		/// Null until Open succeeds; Close and Abort reset it so the next request or heartbeat
		/// reopens. It stays null when no port name was given, and delegates then receive null.
		/// </summary>
		private TChannel _serverReference;

		private bool _isAvailable;

		#endregion

		#region Properties

		public bool IsServiceAvailable
		{
			get
			{
				return this._isAvailable;
			}
			// Only an actual change updates the interval and raises ServiceStatusChanged, so
			// repeated successes raise no event.
			private set
			{
				if (this._isAvailable == value)
				{
					return;
				}
				this._isAvailable = value;
				this.SetIntervalAccordingToIsAvailable();
				this.OnServiceStatusChanged();
			}
		}

		#endregion

		#region Instantiation

		public RemoteClientProxy(Action<string> debug, Action<string, string> error, string servicePortName, Guid clientId, Action<TChannel> tryDoOnHeartbeatToConsiderIsAvailable)
		{
			this._clientId = clientId.ToString();
			this._debug = debug;
			this._error = error;

			this._servicePortName = servicePortName;

			// The first probe runs synchronously, before the timer starts, so IsServiceAvailable
			// already reflects it when the constructor returns.
			this.DoHeartbeat(tryDoOnHeartbeatToConsiderIsAvailable);
			this._heartbeatTimer.Elapsed += (s, e) =>
				{
					this.DoHeartbeat(tryDoOnHeartbeatToConsiderIsAvailable);
				};
			this._heartbeatTimer.Start();
		}

		~RemoteClientProxy()
		{
			try
			{
				if (this._heartbeatTimer != null)
				{
					this._heartbeatTimer.Dispose();
				}
			}
			catch
			{
				// Just ignore
			}
		}

		#endregion

		#region Logging

		private void LogDebug(string message)
		{
			if (this._debug == null)
			{
				return;
			}

			this._debug(message);
		}

		private void LogError(string message, string stackTrace)
		{
			if (this._error == null)
			{
				return;
			}

			this._error(message, stackTrace);
		}

		#endregion

		#region Timer

		private void SetTimerEnabled(bool enabled)
		{
			if (this._heartbeatTimer.Enabled != enabled)
			{
				this._heartbeatTimer.Enabled = enabled;
			}
		}

		#endregion

		#region Channel open/close

		/// <summary>
		/// Activator.GetObject only builds a transparent proxy without contacting the server, so an
		/// unreachable service shows up on the first call through the delegate, not here.
		/// </summary>
		private void Open()
		{
			if (this._servicePortName == null)
			{
				// nothing to open, we will pass the null value to the instance anyway
				return;
			}

			if (this._serverReference != null)
			{
				// Already open
				return;
			}

			// The object URI must match the "RemoteObject.rem" that Tools.RegisterService marshals
			// under.
			var fullUrl = "ipc://" + this._servicePortName + "/RemoteObject.rem";

			// Register the channel that will be used 
			var channelName = "GalreTiaClient-" + this._clientId;

			// The client-specific name goes in as the port name and "ipcgateway" as the registered
			// channel name. Because RegisterIPCChannel returns early for a name already
			// registered, only the first proxy in a process registers a channel.
			Tools.RegisterIPCChannel(channelName, "ipcgateway", 20, fullUrl, true);

			// Get an instance of the remote object
			this._serverReference = (TChannel)Activator.GetObject(typeof(TChannel), fullUrl);
		}

		/// <summary>
		/// Drops the reference only; availability and events are unchanged.
		/// </summary>
		public void Close()
		{
			this._serverReference = null;
		}

		private void Abort()
		{
			this._serverReference = null;
			// Raises ServiceStatusChanged if the service was marked available.
			this.IsServiceAvailable = false;
		}

		#endregion

		#region Service Request

		/// <summary>
		/// Exceptions from the delegate are not rethrown; they reach the caller only through the
		/// error callback and ErrorReceived.
		/// </summary>
		public void ServiceRequest(Action<TChannel> a, string methodname, bool logMethodName = true)
		{
			if (logMethodName)
			{
				this.LogDebug(methodname);
			}

			Exception caughtException = null;
			try
			{
				// Blocks while a heartbeat or another request holds the lock.
				Monitor.Enter(this._proxyLock);
				this.Open();
				a(this._serverReference);
			}
			catch (Exception ex)
			{
				caughtException = ex;
			}
			finally
			{
				this.DoOnFinalizeAndUnlock(caughtException);
			}
		}

		/// <summary>
		/// On failure it returns default(TResult), such as 0 for int or null for a reference type,
		/// so callers cannot tell that from a real result except through the error events.
		/// </summary>
		public TResult ServiceRequest<TResult>(Func<TChannel, TResult> f, string methodname, bool logMethodName = true)
		{
			var result = default(TResult);
			if (logMethodName)
			{
				LogDebug(methodname);
			}

			Exception caughtException = null;
			try
			{
				Monitor.Enter(this._proxyLock);
				this.Open();
				result = f(this._serverReference);
			}
			catch (Exception ex)
			{
				caughtException = ex;
			}
			finally
			{
				this.DoOnFinalizeAndUnlock(caughtException);
			}

			return result;
		}

		/// <summary>
		/// The caller must hold the lock. Releasing it first lets logging and event handlers run
		/// outside the lock, so they can issue requests themselves.
		/// </summary>
		private void DoOnFinalizeAndUnlock(Exception caughtException = null)
		{
			Monitor.Exit(this._proxyLock);

			if (caughtException != null)
			{
				this.LogError(caughtException.Message, caughtException.StackTrace);
				this.Abort();
				this.OnException(caughtException);
			}
			else
			{
				this.IsServiceAvailable = true;
			}
		}

		#endregion

		#region Heartbeat

		/// <summary>
		/// TryEnter has no timeout, so a tick that arrives while a request runs is skipped rather
		/// than queued. In that case isAvailable stays null and the status is left unchanged.
		/// </summary>
		private void DoHeartbeat(Action<TChannel> tryDoOnHeartbeatToConsiderIsAvailable)
		{
			bool? isAvailable = null;
			var lockTaken = false;
			try
			{
				lockTaken = Monitor.TryEnter(this._proxyLock);

				if (lockTaken)
				{
					Open();
					tryDoOnHeartbeatToConsiderIsAvailable(this._serverReference);
					isAvailable = true;
				}
			}
			catch (Exception)
			{
				// Uses Close rather than Abort, so availability is set once in the finally block,
				// after the lock is released.
				Close();
				isAvailable = false;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this._proxyLock);
				}
				if (isAvailable != null)
				{
					IsServiceAvailable = isAvailable.Value;
				}
			}
		}

		private void SetIntervalAccordingToIsAvailable()
		{
			if (this._heartbeatTimer == null || !this._heartbeatTimer.Enabled)
			{
				// Nothing to do here
				return;
			}

			// Example: once the service becomes available, ticks come every 10000 ms; after a
			// failure they drop back to every 2000 ms.
			var interval = this._isAvailable ? 10000 : 2000;
			if ((int)this._heartbeatTimer.Interval != interval)
			{
				this._heartbeatTimer.Interval = interval;
			}
		}

		#endregion

		#region Events

		private void OnServiceStatusChanged()
		{
			if (ServiceStatusChanged != null)
			{
				// Handlers receive the new state, not the previous one.
				ServiceStatusChanged(this, new StatusEventArgs(this._isAvailable));
			}
		}
		private void OnException(Exception ex)
		{
			if (this.ErrorReceived != null)
			{
				this.ErrorReceived(this, new ErrorEventArgs(ex));
			}
		}

		#endregion
	}

	/// <summary>
	/// Carries the availability value at the moment of the change.
	/// </summary>
	public class StatusEventArgs : EventArgs
	{
		public bool IsServiceAvailable { get; private set; }

		public StatusEventArgs(bool isAvailable)
		{
			this.IsServiceAvailable = isAvailable;
		}
	}
}
