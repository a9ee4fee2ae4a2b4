/*
 * Adapts a Material to the database library item contract by holding it as Definition and routing
 * every identity property, comparison and hash code to it. The wrapper has no fields of its own,
 * so its state is exactly the material's. A new instance starts with a freshly constructed
 * Material.
 */
using System;
using GalreTia.Instrumentation.Contracts;
using System.Xml.Serialization;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client.Data
{
    using Material = GalreTia.UBSM.Physical.Material;
    public class MaterialDefinition : IDatabaseLibraryItemData<MaterialDefinition>
    {
        #region "Properties"

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// ID and Version write straight into the material; LastSaved is the material's LastChanged
        /// under another name.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        /// <summary>
        /// Assumed non-null by every member; assigning null here makes the next property read or
        /// comparison throw.
        /// </summary>
        public Material Definition { get; set; }

        #endregion

        #region "Constructors"

        public MaterialDefinition()
        {
            Definition = new Material();
        }

        #endregion

        #region "Methods"

        public object Clone()
        {
            // The clone owns a cloned material, so edits to the clone's ID or version do not reach
            // the original.
            return new MaterialDefinition()
            {
                Definition = Definition.Clone() as Material,
            };
        }
        public bool Equals(MaterialDefinition other)
        {
            if (other == null) return false;
            return Definition.Equals(other.Definition);
        }
        public bool HasEqualContent(MaterialDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualContent(other.Definition);
        }
        public bool HasEqualCriticalContent(MaterialDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition);
        }
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialDefinition)) return HasEqualContent((MaterialDefinition)other);
            // Exact type test: for any other type, subclasses included, the call lands on
            // object.Equals, which this class leaves unoverridden, so it is a reference
            // comparison.
            return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(MaterialDefinition)) return HasEqualCriticalContent((MaterialDefinition)other);
            return this.Equals(other);
        }
        /// <summary>
        /// There is one hash per comparison level, and all three come from the material.
        /// </summary>
        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }
        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }
        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }
        #endregion
    }
}
