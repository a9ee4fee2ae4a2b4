namespace GalreTia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

/// <summary>
/// Unit holder for the converter; its static constructor fixes the start-up order of the units it
/// depends on.
/// </summary>
public sealed class UBSMConverter
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Material, Section and SectionIO run after the database and tool units, so that whatever the
    /// converter relies on is set up first.
    /// </summary>
    static UBSMConverter()
    {
        RuntimeHelpers.RunClassConstructor(typeof(UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// Keeps a reference to the converter type so the unit and that type stay linked.
    /// </summary>
    private sealed class TypeReferences
    {
        private TUBSMConverter TUBSMConverter;
    }
}
}
