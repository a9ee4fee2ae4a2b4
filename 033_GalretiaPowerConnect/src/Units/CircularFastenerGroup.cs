/*
 * Runs the initializers of System, XmlIntf, GeneralTools, NativeXml and BoltGroup, then its own
 * empty Initialize, the first time the type is touched.
 */
namespace GalreTia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class CircularFastenerGroup
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// BoltGroup lives in the Galretia namespace, spelled with a lowercase t, while this class sits
    /// in GalreTia; the full name picks the right one.
    /// </summary>
    static CircularFastenerGroup()
    {
        RuntimeHelpers.RunClassConstructor(typeof(CircularFastenerGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.BoltGroup).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TDLL_CircularFastenerGroup TDLL_CircularFastenerGroup;

        private TDLL_CircularBoltGroup TDLL_CircularBoltGroup;

        private TDLL_CircularAnchorageGroup TDLL_CircularAnchorageGroup;
    }
}
}
