/*
 * Base for server-side objects exported by reference over remoting. Derived members wrap their
 * bodies in ServiceRequest, which logs the member name through the optional debug callback and
 * runs the body. On an exception it logs the message and stack trace through the optional error
 * callback, then rethrows so the remote caller still receives it.
 */
using System;
using System.Runtime.CompilerServices;

namespace GalreTia.Remoting
{
	/// <summary>
	/// Basic class useful to implement remotely exposed service objects
	/// </summary>
	public abstract class ServiceBase : MarshalByRefObject
	{
		private readonly Action<string> _debug;
		private readonly Action<string, string> _error;

		protected ServiceBase(Action<string> debug, Action<string, string> error)
		{
			this._debug = debug;
			this._error = error;
		}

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

		protected void ServiceRequest(Action a, [CallerMemberName] string methodName = "", bool traceInfo = true)
		{
			if (traceInfo)
			{
				this.LogDebug(methodName);
			}

			try
			{
				a();
			}
			catch (Exception ex)
			{
				this.LogError(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Unlike the non-generic overload, this one is virtual, so derived services can replace
		/// its wrapping.
		/// </summary>
		protected virtual TResult ServiceRequest<TResult>(Func<TResult> f, [CallerMemberName] string methodName = "", bool traceInfo = true)
		{
			if (traceInfo)
			{
				this.LogDebug(methodName);
			}

			var result = default(TResult);

			try
			{
				result = f();
			}
			catch (Exception ex)
			{
				this.LogError(ex.Message, ex.StackTrace);
				throw;
			}

			return result;
		}
	}
}
