/*
 * Triggers the initializers of System, XmlIntf, NativeXml, Element, UBSMConverter, Dialogs and
 * GeneralTools in order, then calls its own empty Initialize.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class FlangeStiffener
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Same list as BasePlate's but without BoltGroup; the call at the top returns at once because
    /// FlangeStiffener is already initializing on this thread.
    /// </summary>
    static FlangeStiffener()
    {
        RuntimeHelpers.RunClassConstructor(typeof(FlangeStiffener).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// Names TDLL_FlangeStiffener as a field type.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_FlangeStiffener TDLL_FlangeStiffener;
    }
}
}
