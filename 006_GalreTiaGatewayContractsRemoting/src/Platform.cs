/*
 * Serializable enumeration of platform kinds, taken for example by ILoginService.LaunchClient as
 * its argument.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    using System;

    [Serializable]
    public enum Platform
    {
        Agent,
        Diamonds,
        PowerConnect,
        SectionUtility,
        GatewayServer,

        RemotePlugin,

        Unknown,
        All,

        Gateway
    }
}
