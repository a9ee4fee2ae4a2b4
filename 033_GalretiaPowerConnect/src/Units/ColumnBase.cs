/*
 * Runs the static setup of System, XmlIntf, NativeXml, Element, UBSMConverter, Dialogs and
 * GeneralTools before its own Initialize, which is empty.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class ColumnBase
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Calls run in order; the first, on ColumnBase itself, is a no-op while this constructor runs,
    /// and any dependency that throws makes ColumnBase's own initialization fail.
    /// </summary>
    static ColumnBase()
    {
        RuntimeHelpers.RunClassConstructor(typeof(ColumnBase).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
    }

    private sealed class TypeReferences
    {
        private TDLL_ColumnBase TDLL_ColumnBase;
    }
}
}
