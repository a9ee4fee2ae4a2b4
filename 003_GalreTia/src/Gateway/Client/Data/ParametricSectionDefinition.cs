/*
 * Presents a ParametricSection as a database library item. The section lives in Definition, and
 * the wrapper keeps no copy of its data. Identity properties pass through to it, and equality at
 * three levels (full, content, critical content) and the matching hash codes are all delegated to
 * the section.
 */
using System;
using GalreTia.Instrumentation.Contracts;
using System.Xml.Serialization;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client.Data
{
    public class ParametricSectionDefinition : IDatabaseLibraryItemData<ParametricSectionDefinition>
    {
        #region "Properties"

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// These setters write directly into the section, and LastSaved is backed by the section's
        /// LastChanged.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        /// <summary>
        /// Every member dereferences this without a null check; the constructor supplies an empty
        /// section.
        /// </summary>
        public ParametricSection Definition { get; set; }

        #endregion

        #region "Constructors"

        public ParametricSectionDefinition()
        {
            Definition = new ParametricSection();
        }

        #endregion

        #region "Methods"

        public object Clone()
        {
            // Cloning the section instead of copying the reference keeps the two wrappers
            // independent.
            return new ParametricSectionDefinition()
            {
                Definition = Definition.Clone() as ParametricSection,
            };
        }
        public bool Equals(ParametricSectionDefinition other)
        {
            // A null argument returns false, while a null Definition on this instance would throw.
            if (other == null) return false;
            return Definition.Equals(other.Definition);
        }
        public bool HasEqualContent(ParametricSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualContent(other.Definition);
        }
        public bool HasEqualCriticalContent(ParametricSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition);
        }
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(ParametricSectionDefinition)) return HasEqualContent((ParametricSectionDefinition)other);
            // Only an exact ParametricSectionDefinition gets the content comparison; anything
            // else, a subclass included, goes to the inherited object Equals, which compares
            // references.
            return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(ParametricSectionDefinition)) return HasEqualCriticalContent((ParametricSectionDefinition)other);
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
