/*
 * Brings up System, XmlIntf, Section, NativeXml, Element, UBSMConverter, Welds, BoltGroup, Dialogs
 * and GeneralTools before its own empty Initialize.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class Plate
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Element already runs UBSMConverter, so the later call on it, like any other repeat, returns
    /// without rerunning setup, because each type initializer runs at most once.
    /// </summary>
    static Plate()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Plate).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(BoltGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// The nested field's type is TDLL_ConnectingPlate rather than a name matching Plate.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_ConnectingPlate TDLL_ConnectingPlate;
    }
}
}
