/*
 * Holds a region laid along a 2D Bezier curve, with a thickness, a material Guid, an opening flag
 * and tags. It provides deep cloning and three tiers of equality, each with a matching hash.
 * Equals and GetStaticHashCode cover the material and all geometry. The content tier drops
 * MaterialID, and the critical-content tier also switches the tag checks to the tags' critical
 * comparisons. Every hash folds each field's CRC32-based hash into a uint accumulator in a fixed
 * order.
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
    public class LineRegion : ICloneable, IEquatable<LineRegion>, IEquatableContent<LineRegion>, IHasheable
    {
            #region Properties
            /// <summary>
            /// Database key, marked as not content. Equals and every hash leave it out, so two
            /// regions that differ only by ID compare equal.
            /// </summary>
            [IsForDatabase]
            [IsNotContent()]
            public int ID;

            /// <summary>
            /// Included in Equals and GetStaticHashCode. The content and critical-content
            /// comparisons and hashes skip it, as its attribute marks.
            /// </summary>
            [IsNotContent()]
            public Guid MaterialID;
            
            public bool IsOpening;
            
            public BezierCurve2D Curve;
            
            public double Thickness;

            public List<Tag> Tags;

            #endregion

            #region Constructors
            /// <summary>
            /// Allocates the curve and tag list first, because Equals and the content checks call
            /// Curve.Equals on this instance without a null check. Initialize then sets the scalar
            /// defaults.
            /// </summary>
            public LineRegion()
            {
                Curve = new BezierCurve2D();
                Tags = new List<Tag>();
                
                Initialize();
            }
            #endregion

            #region Methods

            /// <summary>
            /// The curve goes through its own Clone and the tags through InternalTools.CloneList,
            /// so the copy does not share these references with this instance. ID is copied too,
            /// although equality ignores it.
            /// </summary>
            public object Clone()
            {
                LineRegion retVal = new LineRegion();
                retVal.ID = this.ID;
                retVal.MaterialID = this.MaterialID;
                retVal.IsOpening = this.IsOpening;
                retVal.Curve = (BezierCurve2D)this.Curve.Clone();
                retVal.Thickness = this.Thickness;
                retVal.Tags = InternalTools.CloneList<Tag>(this.Tags);
                return retVal;
            }

            /// <summary>
            /// Returns false at the first differing field: MaterialID, IsOpening, Curve, then
            /// Thickness, then Tags. Thickness goes through InternalTools.CompareDouble with a 1e-9
            /// tolerance instead of ==. ID is not compared.
            /// </summary>
            public bool Equals(LineRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (this.MaterialID != other.MaterialID)
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!this.Curve.Equals(other.Curve))
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001))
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
            /// Only a LineRegion or a subclass reaches the typed overload. Null and any other type
            /// fail the is test and give false.
            /// </summary>
            public override bool Equals(object other)
            {
                if (!(other is LineRegion))
                {
                    return false;
                }
                return Equals((LineRegion)other);
            }

            /// <summary>
            /// Starts at 131, and for each field in turn multiplies by 65609 and adds that field's
            /// hash, letting the uint products wrap. Reordering these lines changes every result.
            /// Thickness is hashed as invariant-culture "G" text, so 2.5 becomes "2.5" under any
            /// current culture. Tags are folded separately from seed 47 with multiplier 66359. A
            /// null or empty list leaves 47, so the last step is hash * 65609 + 47.
            /// </summary>
            public int GetStaticHashCode()
            {
                uint hash;
                hash = 131u;
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.MaterialID, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Curve, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Thickness.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)ExternalTools.GetStaticHashCode((object)this.Tags[index], Hashfunction.CRC32);
                    }
                }
                hash = 65609u * hash + hashValue;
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
            /// Uses the same scheme as GetStaticHashCode but without MaterialID. Each tag
            /// contributes its own GetContentHashCode, so a null entry in Tags throws here.
            /// </summary>
            public int GetContentHashCode()
            {
                uint hash;
                hash = 131u;
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Curve, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Thickness.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)this.Tags[index].GetContentHashCode();
                    }
                }
                hash = 65609u * hash + hashValue;
                return (int)hash;
            }

            /// <summary>
            /// Differs from GetContentHashCode only in asking each tag for its critical-content
            /// hash. The region's own three fields are hashed the same way.
            /// </summary>
            public int GetCriticalContentHashCode()
            {
                uint hash;
                hash = 131u;
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.IsOpening, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Curve, Hashfunction.CRC32);
                hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode((object)this.Thickness.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                uint hashValue;
                hashValue = 47u;
                if (this.Tags != null)
                {
                    for (int index = 0; index < this.Tags.Count; index++)
                    {
                        hashValue = 66359u * hashValue + (uint)this.Tags[index].GetCriticalContentHashCode();
                    }
                }
                hash = 65609u * hash + hashValue;
                return (int)hash;
            }

            /// <summary>
            /// An object whose runtime type is exactly LineRegion goes to the content comparison. A
            /// subclass instance fails that test and falls through to Equals, so MaterialID is
            /// compared for it as well. Unrelated types yield false.
            /// </summary>
            public bool HasEqualContent(object other)
            {
                if (other == null)
                {
                    return false;
                }
                if (other.GetType() == typeof(LineRegion))
                {
                    return HasEqualContent((LineRegion)other);
                }
                return this.Equals(other);
            }

            /// <summary>
            /// Dispatches like HasEqualContent(object): only an exact LineRegion gets the
            /// critical-content comparison.
            /// </summary>
            public bool HasEqualCriticalContent(object other)
            {
                if (other == null)
                {
                    return false;
                }
                if (other.GetType() == typeof(LineRegion))
                {
                    return HasEqualCriticalContent((LineRegion)other);
                }
                return this.Equals(other);
            }

            /// <summary>
            /// Runs the Equals checks minus MaterialID. Tags are compared through
            /// InternalTools.AreEqualContent with false as the flag, where Equals passes true to
            /// AreEqual.
            /// </summary>
            public bool HasEqualContent(LineRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!this.Curve.Equals(other.Curve))
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001))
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
            /// Same checks as HasEqualContent(LineRegion), except that tags go through
            /// AreEqualCriticalContent.
            /// </summary>
            public bool HasEqualCriticalContent(LineRegion other)
            {
                if (other == null)
                {
                    return false;
                }
                if (this.IsOpening != other.IsOpening)
                {
                    return false;
                }
                if (!this.Curve.Equals(other.Curve))
                {
                    return false;
                }
                if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001))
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
            /// Sets the scalar defaults for the constructor: a region starts as not an opening,
            /// with zero thickness.
            /// </summary>
            private void Initialize()
            {
                this.IsOpening = false;
                this.Thickness = 0.0;
            }
            

            #endregion
    }
}
