/*
 * Ensures, through its static constructor, that System, XmlIntf, Welds, Section, NativeXml,
 * Element, BoltGroup, UBSMConverter, Dialogs and GeneralTools have finished static setup before
 * its own empty Initialize.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class AngleCleat
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// The call on AngleCleat itself returns at once, since the runtime runs a type initializer at
    /// most once; a dependency that throws surfaces as TypeInitializationException and leaves this
    /// type uninitialized too.
    /// </summary>
    static AngleCleat()
    {
        RuntimeHelpers.RunClassConstructor(typeof(AngleCleat).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(BoltGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// Declares TDLL_AngleCleat as a field type.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_AngleCleat TDLL_AngleCleat;
    }
}
}
