/*
 * Delegate for handlers that receive a RequestFault and return nothing.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    public delegate void RequestFaultCallback(RequestFault fault);
}
