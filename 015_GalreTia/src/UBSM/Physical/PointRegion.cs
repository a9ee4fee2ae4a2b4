/*
 * Holds a region given by a location and a radius, with a material Guid, an opening flag and tags.
 * It supplies deep cloning and three tiers of equality with matching hashes. Equals and
 * GetStaticHashCode include MaterialID. The content tier drops it and asks each tag for its
 * content hash, and the critical tier asks for the tags' critical hashes instead. All hashes start
 * from 113 and fold fields in a fixed order with multiplier 65447.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Physical
{
    [Serializable()]
    [CheckEqualContent()]
    public class PointRegion : ICloneable, IEquatable<PointRegion>, IEquatableContent<PointRegion>, IHasheable
    {
            #region Properties

            /// <summary>
            /// Database key, marked as not content. Equals and every hash leave it out, so regions
            /// differing only by ID compare equal.
            /// </summary>
            [IsForDatabase]
            [IsNotContent()]
            public int ID;

            /// <summary>
            /// Compared and hashed only by Equals and GetStaticHashCode. Both content tiers skip
            /// it.
            /// </summary>
            [IsNotContent()]
            public Guid MaterialID;

            /// <summary>
            /// Compared through InternalTools.CompareDouble with a 1e-9 tolerance, but hashed as
            /// invariant "G" text.
            /// </summary>
            public double Radius;
            
            public Vector2 Location;
            
            public bool IsOpening;
            
            public List<Tag> Tags;


            #endregion

            #region Constructors
            /// <summary>
            /// Allocates the location and tag list first, because Equals and the content checks
            /// call Location.Equals on this instance without a null check.
            /// </summary>
            public PointRegion()
            {
                Location = new Vector2();
                Tags = new List<Tag>();
                
                Initialize();
            }
            #endregion

            #region Methods

            /// <summary>
            /// The location goes through its own Clone and the tags through
            /// InternalTools.CloneList, so the copy does not share those references. ID is copied
            /// even though equality ignores it.
            /// </summary>
            public object Clone()
            {
                PointRegion retVal = new PointRegion();
                retVal.ID = this.ID;
                retVal.MaterialID = this.MaterialID;
                retVal.Radius = this.Radius;
                retVal.Location = (Vector2)this.Location.Clone();
                retVal.IsOpening = this.IsOpening;
                retVal.Tags = InternalTools.CloneList<Tag>(this.Tags);
                return retVal;
            }

            /// <summary>
            /// Returns false at the first differing field, in the order MaterialID, Radius,
            /// Location, IsOpening, Tags. ID is never compared.
            /// </summary>
            public bool Equals(PointRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (this.MaterialID != other.MaterialID)
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Radius, other.Radius, 0.000000001))
                {
                    return false;
                }
                if (!this.Location.Equals(other.Location))
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!InternalTools.AreEqual<Tag>(this.Tags, other.Tags, true))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Only a PointRegion or a subclass reaches the typed overload; null and other types
            /// give false.
            /// </summary>
            public override bool Equals(object other)
            {
                if (!(other is PointRegion))
                {
                    return false;
                }
                return Equals((PointRegion)other);
            }

            /// <summary>
            /// Seeds with 113, then for each field multiplies by 65447 and adds that field's hash,
            /// letting the uint wrap. Radius is hashed as invariant "G" text, so 2.5 becomes "2.5"
            /// whatever the current culture. Tags fold from 47 with multiplier 66359, so a null or
            /// empty list ends with hash * 65447 + 47. Reordering fields changes every result.
            /// </summary>
            public int GetStaticHashCode()
            {
                uint hash;
                hash = 113u;
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.MaterialID, Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Radius.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Location, Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.Tags[index], Hashfunction.CRC32);
                    }
                }
                hash = 65447u * hash + hashValue;
                return (int)hash;
            }

            /// <summary>
            /// Delegates to GetStaticHashCode, which covers the same fields that Equals compares.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetStaticHashCode();
            }

            /// <summary>
            /// Uses the static scheme minus MaterialID. Each tag supplies its GetContentHashCode,
            /// so a null entry in Tags throws.
            /// </summary>
            public int GetContentHashCode()
            {
                uint hash;
                hash = 113u;
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Radius.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Location, Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)this.Tags[index].GetContentHashCode();
                    }
                }
                hash = 65447u * hash + hashValue;
                return (int)hash;
            }

            /// <summary>
            /// Hashes the same region fields as GetContentHashCode and differs only in using the
            /// tags' critical-content hashes.
            /// </summary>
            public int GetCriticalContentHashCode()
            {
                uint hash;
                hash = 113u;
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Radius.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Location, Hashfunction.CRC32);
                hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)this.Tags[index].GetCriticalContentHashCode();
                    }
                }
                hash = 65447u * hash + hashValue;
                return (int)hash;
            }

            /// <summary>
            /// An exact PointRegion gets the content comparison. A subclass falls through to
            /// Equals, which also checks MaterialID, and other types give false.
            /// </summary>
            public bool HasEqualContent(object other)
            {
                if (other == null)
                {
                    return false;
                }
                if (other.GetType() == typeof(PointRegion))
                {
                    return HasEqualContent((PointRegion)other);
                }
                return this.Equals(other);
            }

            /// <summary>
            /// Dispatches like HasEqualContent(object), but to the critical-content comparison.
            /// </summary>
            public bool HasEqualCriticalContent(object other)
            {
                if (other == null)
                {
                    return false;
                }
                if (other.GetType() == typeof(PointRegion))
                {
                    return HasEqualCriticalContent((PointRegion)other);
                }
                return this.Equals(other);
            }

            /// <summary>
            /// Runs the Equals checks without MaterialID. Tags are compared through AreEqualContent
            /// with flag false, where Equals passes true to AreEqual.
            /// </summary>
            public bool HasEqualContent(PointRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Radius, other.Radius, 0.000000001))
                {
                    return false;
                }
                if (!this.Location.Equals(other.Location))
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!InternalTools.AreEqualContent<Tag>(this.Tags, other.Tags, false))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Same as HasEqualContent(PointRegion), except that tags go through
            /// AreEqualCriticalContent.
            /// </summary>
            public bool HasEqualCriticalContent(PointRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Radius, other.Radius, 0.000000001))
                {
                    return false;
                }
                if (!this.Location.Equals(other.Location))
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!InternalTools.AreEqualCriticalContent<Tag>(this.Tags, other.Tags))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Sets the scalar defaults for the constructor: not an opening, radius zero.
            /// </summary>
            private void Initialize()
            {
                this.IsOpening = false;
                this.Radius = 0.0;
            }

        #endregion
    }
}
