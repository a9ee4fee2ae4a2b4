/*
 * Delegate for handlers that receive a single Message and return nothing.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    public delegate void NotifyCallback(Message msg);
}
