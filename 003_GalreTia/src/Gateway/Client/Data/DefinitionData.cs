/*
 * Holds each library item's UBSM definition and reaches its name, identity, version, timestamp,
 * content comparisons and hashes through a dynamic view, because TDef's constraints expose only
 * ICloneable and a constructor. The three-parameter variant adds analysis properties that are
 * cloned and compared with the definition. The closing classes bind each item or definition kind
 * to its UBSM type, and naming themselves as TSelf lets Clone and Equals work on the concrete
 * type.
 */
using System;
using GalreTia.UBSM;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.Client.Data
{
    /// <summary>
    /// The data of a library item as a database library holds it: identity, version and name of
    /// the item's definition, cloning, equality and content hashes.
    /// </summary>
    public interface IDatabaseLibraryItemData<T> : IData, ICloneable, IEquatable<T>, IEquatableContent<T>, IHasheable
    {
        AliasedString Name { get; }
    }

    /// <summary>
    /// Wraps a UBSM definition (material, section, bolt, ...) for the gateway containers, like
    /// <see cref="MaterialDefinition"/>. All definitions hold the same public fields (ID, Name,
    /// Version, LastChanged) and comparison methods, which are reached here by name.
    /// </summary>
    public abstract class DefinitionData<TSelf, TDef> : IDatabaseLibraryItemData<TSelf>
        where TSelf : DefinitionData<TSelf, TDef>, new()
        where TDef : class, ICloneable, new()
    {
        protected DefinitionData()
        {
            // Each instance starts with a fresh definition, so the dynamic accessors have an
            // object to call unless Definition is later set to null.
            Definition = new TDef();
        }

        public TDef Definition { get; set; }

        /// <summary>
        /// Calls through D bind at run time: a definition type lacking a member such as LastChanged
        /// fails with a runtime binder exception only when that accessor is used.
        /// </summary>
        private dynamic D { get { return Definition; } }

        public AliasedString Name { get { return D.Name; } set { D.Name = value; } }
        public Guid ID { get { return D.ID; } set { D.ID = value; } }
        public int Version { get { return D.Version; } set { D.Version = value; } }
        public DateTime LastSaved { get { return D.LastChanged; } set { D.LastChanged = value; } }

        public virtual object Clone()
        {
            // Builds the concrete TSelf through its parameterless constructor and gives it a
            // cloned definition; how deep the copy goes is up to the definition's Clone.
            return new TSelf { Definition = (TDef)Definition.Clone() };
        }

        public virtual bool Equals(TSelf other)
        {
            return other != null && Definition.Equals(other.Definition);
        }

        public virtual bool HasEqualContent(TSelf other)
        {
            // The cast to object makes runtime binding choose the definition's overload that takes
            // object; the dynamic result is then cast back to bool.
            return other != null && (bool)D.HasEqualContent((object)other.Definition);
        }

        public virtual bool HasEqualCriticalContent(TSelf other)
        {
            return other != null && (bool)D.HasEqualCriticalContent((object)other.Definition);
        }

        /// <summary>
        /// An argument of another type becomes null through as, so the typed overload returns false
        /// instead of throwing.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            return HasEqualContent(other as TSelf);
        }

        public bool HasEqualCriticalContent(object other)
        {
            return HasEqualCriticalContent(other as TSelf);
        }

        public int GetStaticHashCode() { return D.GetStaticHashCode(); }
        public int GetContentHashCode() { return D.GetContentHashCode(); }
        public int GetCriticalContentHashCode() { return D.GetCriticalContentHashCode(); }
    }

    /// <summary>
    /// Definition data with the analysis properties that belong to it (materials and sections).
    /// </summary>
    public abstract class DefinitionData<TSelf, TDef, TProps> : DefinitionData<TSelf, TDef>
        where TSelf : DefinitionData<TSelf, TDef, TProps>, new()
        where TDef : class, ICloneable, new()
        where TProps : class, ICloneable
    {
        public TProps Properties { get; set; }

        public override object Clone()
        {
            // base.Clone already returns a new TSelf with a cloned definition; here the properties
            // are cloned too, and null stays null.
            var c = (TSelf)base.Clone();
            c.Properties = Properties == null ? null : (TProps)Properties.Clone();
            return c;
        }

        public override bool Equals(TSelf other)
        {
            // base.Equals fails first on a null other, so other.Properties is safe; static
            // object.Equals then counts two null Properties as equal and one null as unequal.
            return base.Equals(other) && Equals(Properties, other.Properties);
        }
    }

    public class MaterialItem : DefinitionData<MaterialItem, GalreTia.UBSM.Physical.Material, GalreTia.UBSM.Analysis.MaterialProperties> { }
    public class ParametricSectionItem : DefinitionData<ParametricSectionItem, GalreTia.UBSM.Physical.ParametricSection, GalreTia.UBSM.Analysis.SectionProperties> { }
    public class CustomSectionItem : DefinitionData<CustomSectionItem, GalreTia.UBSM.Physical.CustomSection, GalreTia.UBSM.Analysis.SectionProperties> { }
    public class VariableSectionItem : DefinitionData<VariableSectionItem, GalreTia.UBSM.Physical.VariableSection> { }
    public class PlateSectionItem : DefinitionData<PlateSectionItem, GalreTia.UBSM.Physical.PlateSection> { }
    public class BoltItem : DefinitionData<BoltItem, GalreTia.UBSM.Physical.Connections.Bolt> { }
    public class NutItem : DefinitionData<NutItem, GalreTia.UBSM.Physical.Connections.Nut> { }
    public class WasherItem : DefinitionData<WasherItem, GalreTia.UBSM.Physical.Connections.Washer> { }
    public class AnchorBoltItem : DefinitionData<AnchorBoltItem, GalreTia.UBSM.Physical.Connections.AnchorBolt> { }

    /// <summary>
    /// These wrap the same connection types as the items above but are distinct types, so a
    /// BoltDefinition passed to a BoltItem's comparisons becomes null and compares unequal.
    /// </summary>
    public class BoltDefinition : DefinitionData<BoltDefinition, GalreTia.UBSM.Physical.Connections.Bolt> { }
    public class NutDefinition : DefinitionData<NutDefinition, GalreTia.UBSM.Physical.Connections.Nut> { }
    public class WasherDefinition : DefinitionData<WasherDefinition, GalreTia.UBSM.Physical.Connections.Washer> { }
    public class AnchorBoltDefinition : DefinitionData<AnchorBoltDefinition, GalreTia.UBSM.Physical.Connections.AnchorBolt> { }
}
