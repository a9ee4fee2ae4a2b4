/*
 * Lets a VariableSection be stored and compared as a database library item. Every property reads
 * or writes the wrapped section, and every comparison and hash call forwards to the method of the
 * same name on it. Because there are no fields beside Definition, swapping Definition swaps the
 * item's whole identity.
 */
using System;
using GalreTia.Instrumentation.Contracts;
using System.Xml.Serialization;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client.Data
{
    public class VariableSectionDefinition : IDatabaseLibraryItemData<VariableSectionDefinition>
    {
        #region "Properties"

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// These have no backing fields; LastSaved stores into the section's LastChanged.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        /// <summary>
        /// Must not be null, since the getters, comparisons and hash methods all use it unchecked.
        /// </summary>
        public VariableSection Definition { get; set; }

        #endregion

        #region "Constructors"

        public VariableSectionDefinition()
        {
            Definition = new VariableSection();
        }

        #endregion

        #region "Methods"

        public object Clone()
        {
            // Only Definition is copied, through the section's own Clone, so the new item does not
            // share its section with this one.
            return new VariableSectionDefinition()
            {
                Definition = Definition.Clone() as VariableSection,
            };
        }
        public bool Equals(VariableSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.Equals(other.Definition);
        }
        public bool HasEqualContent(VariableSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualContent(other.Definition);
        }
        public bool HasEqualCriticalContent(VariableSectionDefinition other)
        {
            if (other == null) return false;
            return Definition.HasEqualCriticalContent(other.Definition);
        }
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(VariableSectionDefinition)) return HasEqualContent((VariableSectionDefinition)other);
            // If the runtime type is not exactly VariableSectionDefinition, even for a subclass,
            // this calls the inherited object Equals, which is not overridden here and so tests
            // reference identity.
            return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(VariableSectionDefinition)) return HasEqualCriticalContent((VariableSectionDefinition)other);
            return this.Equals(other);
        }
        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }
        /// <summary>
        /// The content hash pairs with HasEqualContent, and the critical hash pairs with
        /// HasEqualCriticalContent.
        /// </summary>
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
