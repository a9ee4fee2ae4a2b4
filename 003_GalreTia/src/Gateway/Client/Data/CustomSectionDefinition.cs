/*
 * Wraps one CustomSection so it can serve as a database library item. Name, ID, version and save
 * time have no storage of their own: each reads and writes straight through to the wrapped
 * section, and each comparison and hash code is handed to the matching method on it. Replacing
 * Definition therefore replaces all identity data at once.
 */
using System;
using GalreTia.Instrumentation.Contracts;
using System.Xml.Serialization;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client.Data
{
    public class CustomSectionDefinition : IDatabaseLibraryItemData<CustomSectionDefinition>
    {
        #region "Properties"

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// LastSaved maps onto the section's LastChanged, so setting it on the wrapper stamps the
        /// section itself.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        /// <summary>
        /// Must stay non-null: the constructor fills it, and every member here dereferences it
        /// without a check.
        /// </summary>
        public CustomSection Definition { get; set; }

        #endregion

        #region "Constructors"

        public CustomSectionDefinition()
        {
            Definition = new CustomSection();
        }

        #endregion

        #region "Methods"

        public object Clone()
        {
            // Only Definition needs copying, since all other state lives inside it; the copy gets
            // a cloned section instead of sharing this one.
            return new CustomSectionDefinition()
            {
                Definition = Definition.Clone() as CustomSection,
            };
        }
        public bool Equals(CustomSectionDefinition other)
        {
            // A null argument yields false rather than throwing.
            if (other == null) return false;
            return Definition.Equals(other.Definition);
        }
        public bool HasEqualContent(CustomSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualContent(other.Definition);
        }
        public bool HasEqualCriticalContent(CustomSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition);
        }
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSectionDefinition)) return HasEqualContent((CustomSectionDefinition)other);
            // An argument whose runtime type is not exactly CustomSectionDefinition, a subclass
            // included, falls back to the inherited object Equals. This class does not override
            // that method, so the fallback compares references.
            return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSectionDefinition)) return HasEqualCriticalContent((CustomSectionDefinition)other);
            return this.Equals(other);
        }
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
