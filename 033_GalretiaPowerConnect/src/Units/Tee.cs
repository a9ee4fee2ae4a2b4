/*
 * Makes sure System, XmlIntf, Section, NativeXml, Element, BoltGroup, UBSMConverter, Dialogs and
 * GeneralTools are initialized before its own empty Initialize.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class Tee
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// An exception from any listed initializer leaves this one as TypeInitializationException, and
    /// each later use of Tee rethrows it.
    /// </summary>
    static Tee()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Tee).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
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
    /// Names TDLL_ConnectingTee as a field type.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_ConnectingTee TDLL_ConnectingTee;
    }
}
}
