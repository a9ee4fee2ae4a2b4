namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The kind of program a gateway client runs in. The names shared with the contract's
    /// Platform are converted by name (see <see cref="Converters"/>); the others become Unknown there.
    /// </summary>
    public enum HostType
    {
        Unknown,
        Agent,
        Diamonds,
        PowerConnect,
        SectionUtility,
        GatewayServer,
        RemotePlugin,
        All,
        Gateway,
        BIMExpert,
        TypeDll,
        Other
    }
}
