/*
 * Holds a section defined by a section type, a production method, named numeric measurements and a
 * list of geometry instruction strings, plus database bookkeeping: ID, version, timestamp, status
 * and a read-only flag. Equality and hashing come in three tiers with shrinking field sets. Full
 * Equals and GetStaticHashCode include ID, name, material, timestamp and status. Content drops the
 * ID, material, timestamp and status, and critical content also drops the name. The content-tier
 * hashes add measurement hashes together, so their order does not count, matching the
 * IgnoreOrderForContent mark. The Database*HashCode methods extend each tier with an optional
 * SectionProperties hash.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Analysis;

namespace GalreTia.UBSM.Physical
{
    [Serializable()]
    [CheckEqualContent()]
    public class ParametricSection : ICloneable, IEquatable<ParametricSection>, IEquatableContent<ParametricSection>, IHasheable
    {
        #region Properties

        /// <summary>
        /// Compared by Equals and GetStaticHashCode, but excluded from both content tiers.
        /// </summary>
        [IsNotContent()]
        public Guid ID;
        
        /// <summary>
        /// Counts in content comparisons through its own HasEqualContent and GetContentHashCode.
        /// Critical content drops it, so a rename alone leaves the critical hash unchanged.
        /// </summary>
        [IsNotCriticalContent()]
        public AliasedString Name;
        
        public ParametricSectionType SectionType;
        
        [IsNotContent()]
        public Guid MaterialID;
        
        public ProductionMethodType ProductionMethod;

        /// <summary>
        /// The content hashes sum the entries' hashes, so the same measurements in another order
        /// give the same content and critical hashes. GetStaticHashCode still folds them in
        /// sequence, so there order matters.
        /// </summary>
        [IgnoreOrderForContent()]
        public List<Measurement> Measurements;

        /// <summary>
        /// Order counts in every hash: each instruction is folded in sequence with multiplier
        /// 66359.
        /// </summary>
        public List<string> UserDefinedGeometryInstructions;

        /// <summary>
        /// Copied by Clone and set to 1 by Initialize, but not part of Equals or any hash, so
        /// changing it alone does not change equality.
        /// </summary>
        [IsForDatabase]
        [IsNotContent()]
        public int Version;

        /// <summary>
        /// Part of Equals and GetStaticHashCode, so two sections with equal content but different
        /// timestamps are not Equals.
        /// </summary>
        [IsNotContent()]
        public DateTime LastChanged;
        
        [IsNotContent()]
        public DatabaseStatus Status;

        /// <summary>
        /// Copied by Clone but never compared or hashed.
        /// </summary>
        [IsForDatabase]
        public bool ReadOnly; 
        #endregion

        #region Constructors
        /// <summary>
        /// Allocates the name and both lists before Initialize. Equals, GetContentHashCode and the
        /// indexer dereference Name and Measurements without null checks.
        /// </summary>
        public ParametricSection()
        {
            Name = new AliasedString();
            Measurements = new List<Measurement>();
            UserDefinedGeometryInstructions = new List<string>();

            Initialize();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clones the name, and both lists go through InternalTools.CloneList, so the copy gets new
        /// containers instead of this instance's references. Every field is carried over, Version
        /// and ReadOnly included.
        /// </summary>
        public object Clone()
        {
            ParametricSection retVal = new ParametricSection();
            retVal.ID = this.ID;
            retVal.Name = (AliasedString)Name.Clone();
            retVal.SectionType = this.SectionType;
            retVal.MaterialID = this.MaterialID;
            retVal.ProductionMethod = this.ProductionMethod;
            retVal.Measurements = InternalTools.CloneList<Measurement>(this.Measurements);
            retVal.UserDefinedGeometryInstructions = InternalTools.CloneList<string>(this.UserDefinedGeometryInstructions);
            retVal.Version = this.Version;
            retVal.LastChanged = this.LastChanged;
            retVal.Status = this.Status;
            retVal.ReadOnly = this.ReadOnly;
            return retVal;
        }

        /// <summary>
        /// Returns false at the first differing field. Version and ReadOnly are the only fields not
        /// checked, so a clone that later differs only in those still compares equal.
        /// </summary>
        public bool Equals(ParametricSection other)
        {
            if (other == null)
            {
                return false;
            }
            if (this.ID != other.ID)
            {
                return false;
            }
            if (!this.Name.Equals(other.Name))
            {
                return false;
            }
            if (this.SectionType != other.SectionType)
            {
                return false;
            }
            if (this.MaterialID != other.MaterialID)
            {
                return false;
            }
            if (this.ProductionMethod != other.ProductionMethod)
            {
                return false;
            }
            if (!InternalTools.AreEqual<Measurement>(this.Measurements, other.Measurements, true))
            {
                return false;
            }
            if (!InternalTools.AreEqual<string>(this.UserDefinedGeometryInstructions, other.UserDefinedGeometryInstructions, true))
            {
                return false;
            }
            if (this.LastChanged != other.LastChanged)
            {
                return false;
            }
            if (this.Status != other.Status)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only a ParametricSection or a subclass reaches the typed overload; anything else, null
        /// included, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is ParametricSection))
            {
                return false;
            }
            return Equals((ParametricSection)other);
        }
        

        /// <summary>
        /// Hashes the same field set as Equals, folded from seed 163 with multiplier 66107 and
        /// wrapping uint arithmetic. Each list gets its own sub-hash from seed 47 with multiplier
        /// 66359, and a null or empty list contributes 47. For example, with no measurements and no
        /// instructions, both list steps are hash * 66107 + 47. LastChanged and Status are folded
        /// after the lists, and moving them would change every result.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash;
            hash = 163u;
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.ID, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Name, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.SectionType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.MaterialID, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.ProductionMethod, Hashfunction.CRC32);
            uint hashValue;
            hashValue = 47u;
            if (Measurements != null)
            {
                for (int index = 0; index < this.Measurements.Count; index++)
                {
                    hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.Measurements[index], Hashfunction.CRC32);
                }
            }
            hash = 66107u * hash + hashValue;

            hashValue = 47u;
            if (UserDefinedGeometryInstructions != null)
            {
                for (int index = 0; index < this.UserDefinedGeometryInstructions.Count; index++)
                {
                    hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.UserDefinedGeometryInstructions[index], Hashfunction.CRC32);
                }
            }
            hash = 66107u * hash + hashValue;

            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.LastChanged, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Status, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }

        /// <summary>
        /// Name contributes its content hash instead of a static one, and IDs, material and
        /// database fields are skipped. Measurements are summed with += instead of multiplied in,
        /// so [a, b] and [b, a] both give 47 + ha + hb. Instructions stay order-sensitive.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hash;
            hash = 163u;
            hash = 66107u * hash + (uint)this.Name.GetContentHashCode();
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.SectionType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.ProductionMethod, Hashfunction.CRC32);
            uint hashValue;
            hashValue = 47u;
            if (Measurements != null)
            {
                for (int index = 0; index < this.Measurements.Count; index++)
                {
                    hashValue += (uint)this.Measurements[index].GetContentHashCode();
                }
            }
            hash = 66107u * hash + hashValue;

            hashValue = 47u;
            if (UserDefinedGeometryInstructions != null)
            {
                for (int index = 0; index < this.UserDefinedGeometryInstructions.Count; index++)
                {
                    hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.UserDefinedGeometryInstructions[index], Hashfunction.CRC32);
                }
            }
            hash = 66107u * hash + hashValue;
            return (int)hash;
        }

        /// <summary>
        /// Works like GetContentHashCode minus the name, with each measurement's critical-content
        /// hash summed without regard to order.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash;
            hash = 163u;
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.SectionType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.ProductionMethod, Hashfunction.CRC32);
            uint hashValue;
            hashValue = 47u;
            if (Measurements != null)
            {
                for (int index = 0; index < this.Measurements.Count; index++)
                {
                    hashValue += (uint)this.Measurements[index].GetCriticalContentHashCode();
                }
            }
            hash = 66107u * hash + hashValue;

            hashValue = 47u;
            if (UserDefinedGeometryInstructions != null)
            {
                for (int index = 0; index < this.UserDefinedGeometryInstructions.Count; index++)
                {
                    hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.UserDefinedGeometryInstructions[index], Hashfunction.CRC32);
                }
            }
            hash = 66107u * hash + hashValue;
            return (int)hash;
        }

        /// <summary>
        /// Only an object whose runtime type is exactly ParametricSection gets the content
        /// comparison. A subclass falls through to Equals and is judged on the full field set,
        /// including ID and LastChanged. Other types give false.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null)
            {
                return false;
            }
            if (other.GetType() == typeof(ParametricSection))
            {
                return HasEqualContent((ParametricSection)other);
            }
            return this.Equals(other);
        }

        /// <summary>
        /// Dispatches like HasEqualContent(object): only an exact ParametricSection gets the
        /// critical-content comparison.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null)
            {
                return false;
            }
            if (other.GetType() == typeof(ParametricSection))
            {
                return HasEqualCriticalContent((ParametricSection)other);
            }
            return this.Equals(other);
        }

        /// <summary>
        /// Mirrors GetContentHashCode's field set: name by content, type, production method,
        /// measurements by content with flag false, and instructions by content with flag true.
        /// IDs, material and database fields are ignored.
        /// </summary>
        public bool HasEqualContent(ParametricSection other)
        {
            if (other == null)
            {
                return false;
            }
            if (!this.Name.HasEqualContent(other.Name))
            {
                return false;
            }
            if (this.SectionType != other.SectionType)
            {
                return false;
            }
            if (this.ProductionMethod != other.ProductionMethod)
            {
                return false;
            }
            if (!InternalTools.AreEqualContent<Measurement>(this.Measurements, other.Measurements, false))
            {
                return false;
            }
            if (!InternalTools.AreEqualContent<string>(this.UserDefinedGeometryInstructions, other.UserDefinedGeometryInstructions, true))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as HasEqualContent(ParametricSection) without the name check, matching
        /// GetCriticalContentHashCode.
        /// </summary>
        public bool HasEqualCriticalContent(ParametricSection other)
        {
            if (other == null)
            {
                return false;
            }
            if (this.SectionType != other.SectionType)
            {
                return false;
            }
            if (this.ProductionMethod != other.ProductionMethod)
            {
                return false;
            }
            if (!InternalTools.AreEqualContent<Measurement>(this.Measurements, other.Measurements, false))
            {
                return false;
            }
            if (!InternalTools.AreEqualContent<string>(this.UserDefinedGeometryInstructions, other.UserDefinedGeometryInstructions, true))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// LastChanged defaults to SqlDateTime.MinValue, the earliest value a SQL Server datetime
        /// accepts; DateTime.MinValue lies below that range. Version starts at 1.
        /// </summary>
        private void Initialize()
        {
            this.SectionType = ParametricSectionType.SymmetricI;
            this.ReadOnly = false;
            this.ProductionMethod = ProductionMethodType.Unknown;
            this.Status = DatabaseStatus.Visible;
            this.LastChanged = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.Version = 1;
        }

        #endregion

        /// <summary>
        /// Looks measurements up by exact, case-sensitive name, using String.Compare with
        /// ignoreCase false. A null Measurements list throws on the foreach.
        /// </summary>
        [IgnoreInDatabase]
        public double this[string key]
        {
            // Returns the first match. When no name matches, it throws IndexOutOfRangeException
            // with the key in the message.
            get
            {
                foreach (Measurement msr in Measurements)
                {
                    if (String.Compare(msr.Name, key, false) == 0) return msr.Value;
                }

                throw new IndexOutOfRangeException("Key not found on Measurements [" + key + "]");
            }
            // Writes the value into every measurement with that name, not just the first, and does
            // nothing when none matches. The objects change in place through the list, which
            // assigning in a foreach allows only for a reference type.
            set
            {
                foreach (Measurement msr in Measurements)
                {
                    if (String.Compare(msr.Name, key, false) == 0)
                    {
                        msr.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Combines as hash * 66107 + p, where p is the properties' static hash. With a null arg,
        /// the section's own static hash comes back unchanged.
        /// </summary>
        public int DatabaseHashCode(SectionProperties arg)
        {
            uint hash;
            hash = (uint)GetStaticHashCode();
            if (arg != null)
            {
                hash = hash * 66107u + (uint)arg.GetStaticHashCode();
            }
            return (int)hash;
        }

        /// <summary>
        /// Same combination on the content tier; a null arg returns GetContentHashCode as is.
        /// </summary>
        public int DatabaseContentHashCode(SectionProperties arg)
        {
            uint hash;
            hash = (uint)GetContentHashCode();
            if (arg != null)
            {
                hash = hash * 66107u + (uint)arg.GetContentHashCode();
            }
            return (int)hash;
        }

        /// <summary>
        /// Same combination on the critical tier; a null arg returns GetCriticalContentHashCode as
        /// is.
        /// </summary>
        public int DatabaseCriticalContentHashCode(SectionProperties arg)
        {
            uint hash;
            hash = (uint)GetCriticalContentHashCode();
            if (arg != null)
            {
                hash = hash * 66107u + (uint)arg.GetCriticalContentHashCode();
            }
            return (int)hash;
        }

    }
}
