/*
 * Forces the static setup of System, XmlIntf, NativeXml, Element, Welds, UBSMConverter, Dialogs
 * and GeneralTools before running its own Initialize, which does nothing.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class BasePlateStiffener
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Each RunClassConstructor call blocks until that type is initialized, unless the same thread
    /// is already inside it; the leading call on BasePlateStiffener is such a case and returns
    /// immediately.
    /// </summary>
    static BasePlateStiffener()
    {
        RuntimeHelpers.RunClassConstructor(typeof(BasePlateStiffener).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TDLL_BasePlateStiffener TDLL_BasePlateStiffener;
    }
}
}
