using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Defines a callback sink for receiving notifications from a service.
	/// This class can only be instanciated from the same AppDomain.
	/// </summary>
	public class GalreTiaCallbackSink : MarshalByRefObject
	{
		/// <summary>
		/// One backing delegate per event. Each is null while nothing is subscribed, and the Send
		/// methods below test for null before invoking. Writes go only through the compare-exchange
		/// loops in the accessors.
		/// </summary>
		private NotifyCallback registeredNotifyEvents;
		private AuthenticationFaultCallback registeredAuthenticationEvents;
		private DataSourceFaultCallback registeredDataSourceFaults;
		private RequestFaultCallback registeredRequestFaults;

		#region Properties

		/// <summary>
		/// An event to be raised when this client needs to be notified.
		/// </summary>
		public event NotifyCallback OnNotifyClient
		{
			// Lock-free subscribe. Build a new combined delegate from a snapshot and publish it
			// only if the field still holds that snapshot. If another thread swapped the field in
			// between, retry with the value it left, so neither subscription is lost.
			add
			{
				NotifyCallback comparand;
				NotifyCallback valueBefore = this.registeredNotifyEvents;
				do
				{
					// Delegates are immutable, so Combine returns a new instance and the snapshot
					// stays unchanged. This is why a failed exchange can safely be retried.
					comparand = valueBefore;
					NotifyCallback combined = (NotifyCallback)Delegate.Combine(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<NotifyCallback>(ref this.registeredNotifyEvents, combined, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
			// Lock-free unsubscribe, mirroring add. Removing a handler that was never added leaves
			// the list as it is. Removing the last one sets the field back to null.
			remove
			{
				NotifyCallback comparand;
				NotifyCallback valueBefore = this.registeredNotifyEvents;
				do
				{
					comparand = valueBefore;
					NotifyCallback remaining = (NotifyCallback)Delegate.Remove(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<NotifyCallback>(ref this.registeredNotifyEvents, remaining, comparand);				
				} while (!ReferenceEquals(valueBefore, comparand));
			}
		}

		/// <summary>
		/// An event used to signal authentication faults.
		/// </summary>
		public event AuthenticationFaultCallback OnAuthenticationError
		{
			// Same compare-and-retry pattern as OnNotifyClient. Any change to one accessor pair
			// should be made to all four.
			add
			{
				AuthenticationFaultCallback comparand;
				AuthenticationFaultCallback valueBefore = this.registeredAuthenticationEvents;
				do
				{
					comparand = valueBefore;
					AuthenticationFaultCallback combined = (AuthenticationFaultCallback)Delegate.Combine(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<AuthenticationFaultCallback>(ref this.registeredAuthenticationEvents, combined, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
			remove
			{
				AuthenticationFaultCallback comparand;
				AuthenticationFaultCallback valueBefore = this.registeredAuthenticationEvents;
				do
				{
					comparand = valueBefore;
					AuthenticationFaultCallback remaining = (AuthenticationFaultCallback)Delegate.Remove(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<AuthenticationFaultCallback>(ref this.registeredAuthenticationEvents, remaining, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
		}

		/// <summary>
		/// An event used to signal errors of the database or access to that database.
		/// </summary>
		public event DataSourceFaultCallback OnDataSourceError
		{
			// Same compare-and-retry pattern as OnNotifyClient.
			add
			{
				DataSourceFaultCallback comparand;
				DataSourceFaultCallback valueBefore = this.registeredDataSourceFaults;
				do
				{
					comparand = valueBefore;
					DataSourceFaultCallback combined = (DataSourceFaultCallback)Delegate.Combine(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<DataSourceFaultCallback>(ref this.registeredDataSourceFaults, combined, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
			remove
			{
				DataSourceFaultCallback comparand;
				DataSourceFaultCallback valueBefore = this.registeredDataSourceFaults;
				do
				{
					comparand = valueBefore;
					DataSourceFaultCallback remaining = (DataSourceFaultCallback)Delegate.Remove(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<DataSourceFaultCallback>(ref this.registeredDataSourceFaults, remaining, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
		}

		/// <summary>
		/// An event used for signaling request errors.
		/// </summary>
		public event RequestFaultCallback OnRequestError
		{
			// Same compare-and-retry pattern as OnNotifyClient.
			add
			{
				RequestFaultCallback comparand;
				RequestFaultCallback valueBefore = this.registeredRequestFaults;
				do
				{
					comparand = valueBefore;
					RequestFaultCallback combined = (RequestFaultCallback)Delegate.Combine(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<RequestFaultCallback>(ref this.registeredRequestFaults, combined, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
			remove
			{
				RequestFaultCallback comparand;
				RequestFaultCallback valueBefore = this.registeredRequestFaults;
				do
				{
					comparand = valueBefore;
					RequestFaultCallback remaining = (RequestFaultCallback)Delegate.Remove(comparand, value);
					valueBefore = System.Threading.Interlocked.CompareExchange<RequestFaultCallback>(ref this.registeredRequestFaults, remaining, comparand);
				} while (!ReferenceEquals(valueBefore, comparand));
			}
		}
		#endregion

		#region Remoting methods

		/// <summary>
		/// For use by the service to check if this client is alive
		/// and in the same appdomain.
		/// </summary>
		/// <returns></returns>
		public bool AreYouAlive()
		{
			// Reaching this body at all shows the remote object still answers. The call itself is
			// the check, so the return value carries no other information.
			return true;
		}

		/// <summary>
		/// Sends a message to this client through this sink.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay()]
		public void SendMessage(Message msg) 
		{
			// The field is read twice, once for the null test and once for the call. An
			// unsubscribe on another thread in between can make it null and throw. Because the
			// method is OneWay, that exception never reaches the remote caller.
			if (this.registeredNotifyEvents != null)
				registeredNotifyEvents(msg);
		}
		/// <summary>
		/// Sends an authentication fault message to the client.
		/// </summary>
		/// <param name="fault"></param>
		[System.Runtime.Remoting.Messaging.OneWay()]
		public void SendAuthenticationFault(AuthenticationFault fault)
		{
			// Same double read of the field as SendMessage. Handlers run on the remoting thread
			// that delivered the call.
			if (this.registeredAuthenticationEvents != null)
				registeredAuthenticationEvents(fault);		
		}
		/// <summary>
		/// Sends a database fault message to the client.
		/// </summary>
		/// <param name="fault"></param>
		[System.Runtime.Remoting.Messaging.OneWay()]
		public void SendDataSourceFault(DataSourceFault fault)
		{
			// Same double read of the field as SendMessage. OneWay means the server neither waits
			// for the handlers nor sees their exceptions.
			if (this.registeredDataSourceFaults != null)
				registeredDataSourceFaults(fault);
		}
		/// <summary>
		/// Sends a request fault to this client.
		/// </summary>
		/// <param name="fault"></param>
		[System.Runtime.Remoting.Messaging.OneWay()]
		public void SendRequestFault(RequestFault fault)
		{
			// Same double read of the field as SendMessage. OneWay means the server neither waits
			// for the handlers nor sees their exceptions.
			if (this.registeredRequestFaults != null)
				registeredRequestFaults(fault);
		}


		/// <summary>
		/// Prevents the lease of this object from expiring.
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			// Returning null gives the sink an infinite lease, so remoting never disconnects it
			// while the server still holds a reference. The sink then lives until its channel is
			// closed.
			return null;
		}
		#endregion
	}
}
