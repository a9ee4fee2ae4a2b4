/*
 * Forces System, XmlIntf, Material, NativeXml, UBSMConverter and GeneralTools to finish static
 * setup before the empty Initialize runs.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class Element
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// Nine other units shown here run this initializer, so an exception from Material or
    /// UBSMConverter would make each of them fail too.
    /// </summary>
    static Element()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    private sealed class TypeReferences
    {
        private TDLL_Element TDLL_Element;
    }
}
}
