namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

/// <summary>
/// Unit holder for welds; loading it forces its dependencies to initialise first.
/// </summary>
public sealed class Welds
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Units run in the listed order, so the XML, definition and tool units are ready before Welds'
    /// own setup.
    /// </summary>
    static Welds()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// Keeps a reference to the weld type so the unit and that type stay linked.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_Welds TDLL_Welds;
    }
}
}
