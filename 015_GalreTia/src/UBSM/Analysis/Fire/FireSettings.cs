/*
 * Holds the fire-protection input of an analysis model: a Settings root with lists of predefined
 * configurations, custom configurations and per-bar assignments, plus the classes those lists
 * contain. Each class has a parameterless constructor that creates its lists. Each Clone builds a
 * new instance field by field and passes each list through InternalTools.CloneList. Each typed
 * Equals compares fields in declaration order and stops at the first difference, and
 * GetStaticHashCode folds the same fields with fixed seeds and multipliers. GetHashCode returns
 * GetStaticHashCode in every class. BarFireInfo refers to configurations only through integer IDs,
 * and nothing in these classes checks that those IDs exist.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Fire
{
    /// <summary>
    /// Root container. The three lists are public fields, so callers can replace them, and the hash
    /// code treats a null list the same as an empty one.
    /// </summary>
    [System.Serializable]
    public class Settings : ICloneable, IEquatable<Settings>, IHasheable
    {
        /// <summary>
        /// All fire protection configurations that are choosen by the predefined lexicon
        /// </summary>
        public List<PredefinedFireConfiguration> PredefinedFireConfigurations;
        /// <summary>
        /// All fire protection configurations that are choosen by selecting exposed zones on a section
        /// </summary>
        public List<CustomFireConfiguration> CustomFireConfigurations;
        /// <summary>
        /// List that associates a bar object with a fire protection configuration
        /// </summary>
        public List<BarFireInfo> BarFireInformations;

        /// <summary>
        /// Creating empty lists here lets callers add entries at once. It also hands Clone, Equals
        /// and the hash non-null lists on a freshly built instance.
        /// </summary>
        public Settings()
        {
            PredefinedFireConfigurations = new List<PredefinedFireConfiguration>();
            CustomFireConfigurations = new List<CustomFireConfiguration>();
            BarFireInformations = new List<BarFireInfo>();
        }


        #region ICloneable Members

        /// <summary>
        /// The new instance's empty lists from the constructor are overwritten with the lists
        /// returned by InternalTools.CloneList, one per field.
        /// </summary>
        public object Clone()
        {
            Settings newItem = new Settings();
            newItem.PredefinedFireConfigurations = InternalTools.CloneList(this.PredefinedFireConfigurations);
            newItem.CustomFireConfigurations = InternalTools.CloneList(this.CustomFireConfigurations);
            newItem.BarFireInformations = InternalTools.CloneList(this.BarFireInformations);
            return newItem;
        }

        #endregion

        #region IEquatable<Settings> Members

        /// <summary>
        /// Two Settings are equal only when all three lists compare equal through
        /// InternalTools.AreEqual. They are checked in declaration order, and the first mismatch
        /// returns false without looking at the rest.
        /// </summary>
        public bool Equals(Settings other)
        {
            if (other == null) return false;

            if (!InternalTools.AreEqual(this.PredefinedFireConfigurations, other.PredefinedFireConfigurations,true)) return false;
            if (!InternalTools.AreEqual(this.CustomFireConfigurations, other.CustomFireConfigurations,true)) return false;
            if (!InternalTools.AreEqual(this.BarFireInformations, other.BarFireInformations,true)) return false;

            return true;
        }

        #endregion

        #region Override equals and hash members
        /// <summary>
        /// The is test returns false for null and for any unrelated type, so only Settings
        /// instances or subclasses reach the typed comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Settings)) return false;
            return Equals((Settings)other);
        }
        /// <summary>
        /// Each list gets its own running hash that starts at 47. For each element it is multiplied
        /// by 66359 before the element's hash is added, so element order changes the result. Each
        /// list hash is then mixed into the outer value with multiplier 65609. Worked start: hash
        /// begins at 89, and after an empty or null first list it is 89 * 65609 + 47 = 5839248. All
        /// arithmetic is unchecked uint, so overflow wraps modulo 2^32 instead of throwing, and the
        /// final cast to int reinterprets the bits.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 89;
                uint preDefHash = 47;
                if (this.PredefinedFireConfigurations != null)
                {
                    for (int i = 0; i < this.PredefinedFireConfigurations.Count; i++)
                        preDefHash = preDefHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.PredefinedFireConfigurations[i]);
                }
                hash = hash * 65609 + preDefHash;

                uint customHash = 47;
                if (this.CustomFireConfigurations != null)
                {
                    for (int i = 0; i < this.CustomFireConfigurations.Count; i++)
                        customHash = customHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.CustomFireConfigurations[i]);
                }
                hash = hash * 65609 + customHash;

                uint infoHash = 47;
                if (this.BarFireInformations != null)
                {
                    for (int i = 0; i < this.BarFireInformations.Count; i++)
                        infoHash = infoHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.BarFireInformations[i]);
                }
                hash = hash * 65609 + infoHash;

                return (int)hash;
            }
        }
        /// <summary>
        /// Delegating here makes dictionary and set lookups use the same value as
        /// GetStaticHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }

    /// <summary>
    /// Configuration that is choosen by the predefined lexicon
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PredefinedFireConfiguration : ICloneable, IEquatable<PredefinedFireConfiguration>, IEquatableContent<PredefinedFireConfiguration>, IHasheable
    {
        /// <summary>
        /// The id of the configuration, is not compared when comparing content
        /// </summary>
        [IsNotContent]
        public int ID;
        /// <summary>
        /// The type of protection, can be section protection or plate protection
        /// </summary>
        public FireProtectionType ProtectionType;
        /// <summary>
        /// The configuration's thickness
        /// </summary>
        public double Thickness;
        /// <summary>
        /// The material ID of the configuration
        /// </summary>
        public Guid MaterialID;

        #region ICloneable Members

        /// <summary>
        /// ID, Thickness and MaterialID are value types, so these assignments give the copy its own
        /// values. ProtectionType is copied by plain assignment as well.
        /// </summary>
        public object Clone()
        {
            PredefinedFireConfiguration newItem = new PredefinedFireConfiguration();
            newItem.ID = this.ID;
            newItem.ProtectionType = this.ProtectionType;
            newItem.Thickness = this.Thickness;
            newItem.MaterialID = this.MaterialID;
            return newItem;
        }

        #endregion

        #region IEquatable<PredefinedFireConfiguration> Members

        /// <summary>
        /// Unlike the content comparisons further down, this check includes ID. Two configurations
        /// with identical protection data but different IDs are therefore not Equal. Thickness is
        /// compared through InternalTools.CompareDouble with a tolerance of 0.000000001 rather than
        /// with ==.
        /// </summary>
        public bool Equals(PredefinedFireConfiguration other)
        {
            if (other == null) return false;
            if (this.ID != other.ID) return false;
            if (this.ProtectionType != other.ProtectionType) return false;
            if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001)) return false;
            if (this.MaterialID != other.MaterialID) return false;
            return true;
        }

        #endregion

        #region Override equals and hash members
        public override bool Equals(object other)
        {
            if (!(other is PredefinedFireConfiguration)) return false;
            return Equals((PredefinedFireConfiguration)other);
        }
        /// <summary>
        /// Folds ID, ProtectionType, Thickness and MaterialID with seed 97 and multiplier 65731,
        /// the same fields Equals compares. Thickness is hashed as its invariant-culture string, so
        /// the hashed text does not depend on the current culture's decimal separator.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 97;
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ID);
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ProtectionType);
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Thickness.ToString(System.Globalization.CultureInfo.InvariantCulture));
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.MaterialID);
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion

        #region IEquatableContent<PredefinedFireConfiguration> Members

        /// <summary>
        /// Same folding as GetStaticHashCode but without ID, matching the IsNotContent mark on that
        /// field. Configurations that differ only by ID get the same content hash.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hash = 97;
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ProtectionType);
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Thickness.ToString(System.Globalization.CultureInfo.InvariantCulture));
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.MaterialID);
                return (int)hash;
            }
        }
        /// <summary>
        /// Identical to GetContentHashCode, so for this class the critical content is the whole
        /// content.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hash = 97;
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ProtectionType);
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Thickness.ToString(System.Globalization.CultureInfo.InvariantCulture));
                hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.MaterialID);
                return (int)hash;
            }
        }
        /// <summary>
        /// An object whose runtime type is exactly PredefinedFireConfiguration goes to the ID-free
        /// typed comparison. Anything else, including a subclass instance, falls back to
        /// Equals(object). That call does compare ID and returns false for unrelated types.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(PredefinedFireConfiguration)) return this.HasEqualContent((PredefinedFireConfiguration)other);
            return Equals(other);
        }
        /// <summary>
        /// Same dispatch as HasEqualContent(object), ending in the typed critical-content
        /// comparison.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(PredefinedFireConfiguration)) return this.HasEqualCriticalContent((PredefinedFireConfiguration)other);
            return Equals(other);
        }
        /// <summary>
        /// Compares ProtectionType, Thickness within 0.000000001 and MaterialID, but not ID.
        /// </summary>
        public bool HasEqualContent(PredefinedFireConfiguration other)
        {
            if (other == null) return false;
            if (this.ProtectionType != other.ProtectionType) return false;
            if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001)) return false;
            if (this.MaterialID != other.MaterialID) return false;
            return true;
        }
        /// <summary>
        /// Same three checks as HasEqualContent, so both content levels give the same answer for
        /// this class.
        /// </summary>
        public bool HasEqualCriticalContent(PredefinedFireConfiguration other)
        {
            if (other == null) return false;
            if (this.ProtectionType != other.ProtectionType) return false;
            if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 0.000000001)) return false;
            if (this.MaterialID != other.MaterialID) return false;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// One exposed zone, stored as an ordered list of 2D vertices.
    /// </summary>
    [System.Serializable]
    public class FireExposureZone : ICloneable, IEquatable<FireExposureZone>, IHasheable
    {
        /// <summary>
        /// The vertices that describe the fire exposured zone
        /// </summary>
        public List<Math.Vector2> Vertices;

        public FireExposureZone()
        {
            Vertices = new List<Math.Vector2>();
        }

        #region ICloneable Members

        /// <summary>
        /// Replaces the constructor's empty list with the list returned by InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            FireExposureZone newItem = new FireExposureZone();
            newItem.Vertices = InternalTools.CloneList(this.Vertices);
            return newItem;
        }

        #endregion

        #region IEquatable<FireExposureZone> Members

        /// <summary>
        /// Equality depends only on the vertex lists as judged by InternalTools.AreEqual.
        /// </summary>
        public bool Equals(FireExposureZone other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqual(this.Vertices, other.Vertices, true)) return false;
            return true;
        }

        #endregion

        #region Override equals and getHashcode
        public override bool Equals(object other)
        {
            if (!(other is FireExposureZone)) return false;
            return Equals((FireExposureZone)other);
        }
        /// <summary>
        /// Vertex hashes are chained with seed 47 and multiplier 66359. The same points in a
        /// different order, or starting at a different vertex, therefore give a different hash. A
        /// null or an empty list both give 101 * 65929 + 47 = 6658876.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 101;
                uint verticesHash = 47;
                if (this.Vertices != null)
                {
                    for (int i = 0; i < this.Vertices.Count; i++)
                        verticesHash = verticesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.Vertices[i]);
                }
                hash = hash * 65929 + verticesHash;
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }


    /// <summary>
    /// Configuration that is choosen by selecting exposed zones on a section
    /// </summary>
    [System.Serializable]
    public class CustomFireConfiguration : ICloneable, IEquatable<CustomFireConfiguration>, IHasheable
    {
        /// <summary>
        /// The id of the configuration
        /// </summary>
        public int ID;
        /// <summary>
        /// Vertex loops that describe all exposure zones in a section given by the .M2D file.
        /// </summary>
        public List<FireExposureZone> FireExposureZones;
        /// <summary>
        /// Piecewize bezier lines that describe adiabatic lines to close the section from unexposed parts to exposed parts
        /// </summary>
        public List<Math.BezierCurve2D> AdiabaticLines;
        /// <summary>
        /// The section ID to which this configuration belongs
        /// </summary>
        public Guid CustomFireSection;

        /// <summary>
        /// Creates the zone and adiabatic-line lists. ID and CustomFireSection keep their defaults
        /// until a caller sets them.
        /// </summary>
        public CustomFireConfiguration()
        {
            FireExposureZones = new List<FireExposureZone>();
            AdiabaticLines = new List<Math.BezierCurve2D>();
        }

        #region ICloneable Members

        /// <summary>
        /// ID and the CustomFireSection Guid are copied by assignment. The two lists are replaced
        /// with the results of InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            CustomFireConfiguration newItem = new CustomFireConfiguration();
            newItem.ID = this.ID;
            newItem.FireExposureZones = InternalTools.CloneList(this.FireExposureZones);
            newItem.AdiabaticLines = InternalTools.CloneList(this.AdiabaticLines);
            newItem.CustomFireSection = this.CustomFireSection;
            return newItem;
        }

        #endregion

        #region IEquatable<CustomFireConfiguration> Members

        /// <summary>
        /// ID is checked before the two lists, so configurations with different IDs return false
        /// without comparing zones or lines. All four fields must match for a true result.
        /// </summary>
        public bool Equals(CustomFireConfiguration other)
        {
            if (other == null) return false;
            if (this.ID != other.ID) return false;

            if (!InternalTools.AreEqual(this.FireExposureZones, other.FireExposureZones, true)) return false;

            if (!InternalTools.AreEqual(this.AdiabaticLines, other.AdiabaticLines, true)) return false;
            if (this.CustomFireSection != other.CustomFireSection) return false;

            return true;
        }

        #endregion

        #region Override equals and hash members

        public override bool Equals(object other)
        {
            if (!(other is CustomFireConfiguration)) return false;
            return Equals((CustomFireConfiguration)other);
        }
        /// <summary>
        /// Seed 103 with a single multiplier, 66107, for all four mixing steps, in the same field
        /// order Equals uses. The zone and line lists each get an inner chained hash (seed 47,
        /// multiplier 66359) before being mixed in.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 103;
                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.ID);

                uint zonesHash = 47;
                if (this.FireExposureZones != null)
                {
                    for (int i = 0; i < this.FireExposureZones.Count; i++)
                        zonesHash = zonesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(FireExposureZones[i]);
                }
                hash = hash * 66107 + zonesHash;

                uint linesHash = 47;
                if (this.AdiabaticLines != null)
                {
                    for (int i = 0; i < this.AdiabaticLines.Count; i++)
                        linesHash = linesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.AdiabaticLines[i]);
                }
                hash = hash * 66107 + linesHash;


                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.CustomFireSection);

                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Information for a bar regarding fire protection
    /// </summary>
    [System.Serializable]
    public class BarFireInfo : ICloneable, IEquatable<BarFireInfo>, IHasheable
    {
        /// <summary>
        /// The ID of the bar
        /// </summary>
        public int BarID;
        /// <summary>
        /// Type of exposure curve that has to be used to determine the temperature development. Can be calculated, predefined (iso834), or custom. In case of the first option, two fire protection configuration id's are necesary to point at material and thickness properties of the nude steel and the fire protection material
        /// </summary>
        public FireExposureCurveType FireExposureCurve;
        /// <summary>
        /// The ID of the custom fire protection configuration this bar object is assigned to. The configuration is set in Analysis.Fire.Settings.cs
        /// </summary>
        public int CustomFireCurveID;
        /// <summary>
        /// Compared within 0.000000001 in Equals, and hashed as its invariant-culture string in
        /// GetStaticHashCode.
        /// </summary>
        public double FireExposureTime;
        /// <summary>
        /// The ID of the fire protection configuration this bar object is assigned to. The configuration is set in Analysis.Fire.Settings.cs
        /// </summary>
        public int ConfigurationID;
        #region ICloneable Members

        /// <summary>
        /// All five fields are copied by plain assignment; no nested objects are cloned.
        /// </summary>
        public object Clone()
        {
            BarFireInfo newItem = new BarFireInfo();
            newItem.BarID = this.BarID;
            newItem.FireExposureCurve = this.FireExposureCurve;
            newItem.CustomFireCurveID = this.CustomFireCurveID;
            newItem.FireExposureTime = this.FireExposureTime;
            newItem.ConfigurationID = this.ConfigurationID;
            return newItem;
        }

        #endregion

        #region IEquatable<BarFireInfo> Members

        /// <summary>
        /// Every field takes part. Only FireExposureTime is compared with a tolerance; the others
        /// use != and must match exactly.
        /// </summary>
        public bool Equals(BarFireInfo other)
        {
            if (other == null) return false;
            if (this.BarID != other.BarID) return false;
            if (this.FireExposureCurve != other.FireExposureCurve) return false;
            if (this.CustomFireCurveID != other.CustomFireCurveID) return false;
            if (!InternalTools.CompareDouble(this.FireExposureTime , other.FireExposureTime ,0.000000001)) return false;
            if (this.ConfigurationID != other.ConfigurationID) return false;

            return true;
        }

        #endregion

        #region Overide Equals and GetHashCode
        public override bool Equals(object other)
        {
            if (!(other is BarFireInfo)) return false;
            return Equals((BarFireInfo)other);
        }
        /// <summary>
        /// Seed 107 and multiplier 65111, with fields in the same order as Equals. As with
        /// Thickness above, FireExposureTime is hashed through its invariant-culture string.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 107;
                hash = hash * 65111 + (uint)ExternalTools.GetStaticHashCode(this.BarID);
                hash = hash * 65111 + (uint)ExternalTools.GetStaticHashCode(this.FireExposureCurve);
                hash = hash * 65111 + (uint)ExternalTools.GetStaticHashCode(this.CustomFireCurveID);
                hash = hash * 65111 + (uint)ExternalTools.GetStaticHashCode(this.FireExposureTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
                hash = hash * 65111 + (uint)ExternalTools.GetStaticHashCode(this.ConfigurationID);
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
