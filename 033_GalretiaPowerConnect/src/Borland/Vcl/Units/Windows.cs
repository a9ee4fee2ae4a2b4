namespace Borland.Vcl.Units
{
using System.Runtime.CompilerServices;

/// <summary>
/// Unit holder whose static constructor runs the units it depends on before its own empty setup.
/// </summary>
internal sealed partial class Windows
{
    internal static void Initialize()
    {
        return;
    }

#if false // also in 027's piece of this partial class, which builds
    /// <summary>
    /// The runtime runs a type's static constructor at most once, so naming Windows here does not
    /// run it again.
    /// </summary>
    static Windows()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        Initialize();
        return;
    }
#endif
}
}
