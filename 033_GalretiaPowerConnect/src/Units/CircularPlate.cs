/*
 * Brings up System, XmlIntf, GeneralTools, NativeXml, CircularFastenerGroup, Element and
 * UBSMConverter, in that order, before its own empty Initialize.
 */
namespace GalreTia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class CircularPlate
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// CircularFastenerGroup needs no namespace because it shares this one, and its own initializer
    /// runs BoltGroup's, so the circular plate reaches the bolt setup indirectly.
    /// </summary>
    static CircularPlate()
    {
        RuntimeHelpers.RunClassConstructor(typeof(CircularPlate).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(CircularFastenerGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(UBSMConverter).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TDLL_CircularPlate TDLL_CircularPlate;
    }
}
}
