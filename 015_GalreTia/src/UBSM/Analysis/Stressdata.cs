/*
 * Defines two result-side containers. SectionProperties groups SectionPropertyGroup entries for
 * one section and offers two kinds of comparison. Equals and GetStaticHashCode cover SectionID and
 * the groups. The content methods cover only the groups, leaving out ID and SectionID, which are
 * marked IsNotContent. ElementSettings attaches a KeyValues collection to a bar or plate through
 * ReferenceID. Both follow the shared clone, equality and hash pattern, with GetHashCode returning
 * GetStaticHashCode.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis
{
    /// <summary>
    /// A class containing the stresses of a multiple sections
    /// </summary>
    [System.Serializable]
    [CheckEqualContent]
    public class SectionProperties : ICloneable, IEquatable<SectionProperties>, IEquatableContent<SectionProperties>, IHasheable
    {
        /// <summary>
        /// The ID of the section
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        /// <summary>
        /// Part of Equals and the static hash, but excluded from every content comparison and
        /// content hash.
        /// </summary>
        [IsNotContent]
        public Guid SectionID;
        /// <summary>
        /// The property groups of the section
        /// </summary>
        public List<SectionPropertyGroup> PropertyGroups;

        /// <summary>
        /// Constructor, makes sure the lists exist
        /// </summary>
        public SectionProperties()
        {
            PropertyGroups = new List<SectionPropertyGroup>();
        }

        #region ICloneable Members
        /// <summary>
        /// ID and SectionID are copied by assignment, and the group list is replaced with the
        /// InternalTools.CloneList result.
        /// </summary>
        public object Clone()
        {
            SectionProperties newItem = new SectionProperties();
            newItem.ID = ID;
            newItem.SectionID = SectionID;
            newItem.PropertyGroups = InternalTools.CloneList(PropertyGroups);
            return newItem;
        }
        #endregion

        #region IEquatable<SectionProperties> Members
        /// <summary>
        /// ID is not compared at all, so two instances that differ only in their database ID are
        /// Equal. SectionID and the property groups must match.
        /// </summary>
        public bool Equals(SectionProperties other)
        {
            if (other == null) return false;

            if (this.SectionID != other.SectionID) return false;
            if (!InternalTools.AreEqual(this.PropertyGroups, other.PropertyGroups,true)) return false;

            return true;
        }
        #endregion

        #region Overided equals and hash members
        public override bool Equals(object other)
        {
            if (!(other is SectionProperties)) return false;
            return Equals((SectionProperties)other);
        }
        /// <summary>
        /// Seed 89 and multiplier 66107 over SectionID and then the group list. ID is left out,
        /// matching Equals. A null or empty group list contributes 47.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 89;
            unchecked
            {
                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.SectionID);

                uint innerHash = 47;
                if (this.PropertyGroups != null)
                {
                    for (int i = 0; i < this.PropertyGroups.Count; i++)
                        innerHash = innerHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.PropertyGroups[i]);
                }
                hash = hash * 66107 + innerHash;
            }
            return (int)hash;
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion

        #region IEquatableContent Members
        /// <summary>
        /// Calls each group's own GetContentHashCode rather than ExternalTools, so content-level
        /// hashing carries down into the groups. Every element is dereferenced, so a null entry in
        /// PropertyGroups throws NullReferenceException here.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hash = 89;
            unchecked
            {
                uint innerHash = 47;
                if (this.PropertyGroups != null)
                {
                    for (int i = 0; i < this.PropertyGroups.Count; i++)
                        innerHash = innerHash * 66359 + (uint)this.PropertyGroups[i].GetContentHashCode();
                }
                hash = hash * 66107 + innerHash;
            }
            return (int)hash;
        }
        /// <summary>
        /// Same structure as GetContentHashCode, built from each group's critical-content hash.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash = 89;
            unchecked
            {
                uint innerHash = 47;
                if (this.PropertyGroups != null)
                {
                    for (int i = 0; i < this.PropertyGroups.Count; i++)
                        innerHash = innerHash * 66359 + (uint)this.PropertyGroups[i].GetCriticalContentHashCode();
                }
                hash = hash * 66107 + innerHash;
            }
            return (int)hash;
        }
        /// <summary>
        /// Exact-type instances use the typed content comparison. Any other object, subclasses
        /// included, falls back to Equals(object), which also compares SectionID.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(SectionProperties)) return this.HasEqualContent((SectionProperties)other);
            return Equals(other);
        }
        /// <summary>
        /// Same dispatch as HasEqualContent(object), ending in the typed critical-content
        /// comparison.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(SectionProperties)) return this.HasEqualCriticalContent((SectionProperties)other);
            return Equals(other);
        }
        /// <summary>
        /// Only the property groups matter here, compared through InternalTools.AreEqualContent.
        /// </summary>
        public bool HasEqualContent(SectionProperties other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqualContent(this.PropertyGroups, other.PropertyGroups))return false;

            return true;
        }
        /// <summary>
        /// Identical check to HasEqualContent, so both levels compare the same way here. Only the
        /// hash codes differ, because GetCriticalContentHashCode uses the groups' critical hashes.
        /// </summary>
        public bool HasEqualCriticalContent(SectionProperties other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqualContent(this.PropertyGroups, other.PropertyGroups))return false;

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Object that represents specific flags, warnings and other things for the result of a bar or plate
    /// </summary>
    [System.Serializable]
    public class ElementSettings : ICloneable, IEquatable<ElementSettings>, IHasheable
    {
        /// <summary>
        /// The ID of the bar or plate to which this instance belongs
        /// </summary>
        public int ReferenceID;
        /// <summary>
        /// List of key-value pairs.
        /// </summary>
        public General.KeyValues Values;

        /// <summary>
        /// Constructor, sets up the lists.
        /// </summary>
        public ElementSettings()
        {
            // Values must be non-null because Clone and Equals call its methods directly.
            Values = new General.KeyValues();
        }

        #region ICloneable Members

        /// <summary>
        /// The key-value collection is copied through its own Clone and cast back.
        /// </summary>
        public object Clone()
        {
            ElementSettings copy = new ElementSettings();
            copy.ReferenceID = this.ReferenceID;
            copy.Values = (General.KeyValues)this.Values.Clone();
            return copy;
        }
        #endregion

        #region IEquatable<ElementSettings> Members

        /// <summary>
        /// ReferenceID must match exactly, then the collections are compared with KeyValues.Equals.
        /// </summary>
        public bool Equals(ElementSettings other)
        {
            if (other == null) return false;
            if (this.ReferenceID != other.ReferenceID) return false;
            if (!this.Values.Equals(other.Values)) return false;
            return true;
        }
        #endregion

        #region Override members
        public override bool Equals(object other)
        {
            if (!(other is ElementSettings)) return false;
            return Equals((ElementSettings)other);
        }
        /// <summary>
        /// Seed 83 and multiplier 65447, folding ReferenceID and then Values, in the order Equals
        /// checks them.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 83;
                hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(this.ReferenceID);
                hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(this.Values);
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }
}
