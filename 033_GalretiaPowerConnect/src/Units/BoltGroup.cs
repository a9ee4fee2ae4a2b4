/*
 * Triggers the static setup of System, DefinitionType, XmlIntf, NativeXml, AdvList, Dialogs and
 * GeneralTools before its own empty Initialize, and names four bolt and anchorage types in a
 * nested holder.
 */
namespace Galretia.PowerConnect.Units
{
using System.Runtime.CompilerServices;

public sealed class BoltGroup
{
    public static void Initialize()
    {
        return;
    }

    /// <summary>
    /// A failure in any listed initializer is rethrown here as TypeInitializationException, so
    /// BoltGroup then cannot be used either.
    /// </summary>
    static BoltGroup()
    {
        RuntimeHelpers.RunClassConstructor(typeof(BoltGroup).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        Initialize();
        return;
    }

    /// <summary>
    /// Declares the bolt, anchorage, bolt-row and bolt-group types as private field types.
    /// </summary>
    private sealed class TypeReferences
    {
        private TDLL_Bolt TDLL_Bolt;

        private TDLL_Anchorage TDLL_Anchorage;

        private TDLL_BoltRow TDLL_BoltRow;

        private TDLL_BoltGroup TDLL_BoltGroup;
    }
}
}
