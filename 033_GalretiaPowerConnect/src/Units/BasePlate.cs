/*
 * Chains the type initializers of System, XmlIntf, NativeXml, Element, BoltGroup, UBSMConverter,
 * Dialogs and GeneralTools, in that order, ahead of its own empty Initialize.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class BasePlate
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Each call finishes its type's setup before the next starts, so Element and BoltGroup are
    /// ready before Initialize; naming BasePlate first has no effect because it is already
    /// initializing.
    /// </summary>
    static BasePlate()
    {
        RuntimeHelpers.RunClassConstructor(typeof(BasePlate).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(BoltGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TDLL_BasePlate TDLL_BasePlate;
    }
}
}
