/*
 * Before its own empty Initialize, makes sure the initializers of System, XmlIntf, Section,
 * NativeXml, Element, UBSMConverter, Welds, Dialogs and GeneralTools have run.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class Cramp
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Runs once per application domain on first use of Cramp; Element's own chain already covers
    /// UBSMConverter, so the later call on UBSMConverter finds it done.
    /// </summary>
    static Cramp()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Cramp).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
    }

    private sealed class TypeReferences
    {
        private TDLL_Cramp TDLL_Cramp;
    }
}
}
