/*
 * Represents a named double value tagged with a Quantity, with cloning, tolerance-based equality,
 * several CRC32-based hash codes and content comparisons. Name, Value and Quantity form the
 * compared content. ID is copied by Clone but never compared or hashed. Value is compared within a
 * fixed tolerance of 1e-9 but hashed from its exact text, except in GetHashCode. The nested Names
 * class supplies the short, case-sensitive strings used as Name for cross-section dimensions.
 */
using System;
using System.Globalization;
using GalreTia.UBSM;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Physical
{
    [Serializable]
    [CheckEqualContent]
    public class Measurement : ICloneable, IEquatable<Measurement>, IEquatableContent<Measurement>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// Kept out of equality and every hash, so two measurements with different IDs but the same
        /// Name, Value and Quantity compare as equal.
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public string Name;
        public double Value;
        public Quantity Quantity;



        /// <summary>
        /// Initialize runs here, so a new instance starts with an empty Name rather than null, a
        /// zero Value and Quantity.Length.
        /// </summary>
        public Measurement()
        {
            Initialize();
        }
        /// <summary>
        /// Copies every field one by one, ID included, so the clone is equal to the source under
        /// Equals and all the content comparisons.
        /// </summary>
        public object Clone()
        {
            var clone = new Measurement();
            clone.ID = this.ID;
            clone.Name = this.Name;
            clone.Value = this.Value;
            clone.Quantity = this.Quantity;

            return clone;
        }
        /// <summary>
        /// Ignores ID. Name is compared with the string operator, which is ordinal and
        /// case-sensitive, so "Bt" and "bt" differ.
        /// </summary>
        public bool Equals(Measurement other)//    EQUALS
        {
            if (other == null) { return false; }
            if (Name != other.Name) { return false; }
            // Value uses InternalTools.CompareDouble with a tolerance of 1e-9 instead of ==, so
            // values that differ only by rounding can still compare equal.
            if (!InternalTools.CompareDouble(Value, other.Value, 0.000000001d)) { return false; }
            if (Quantity != other.Quantity) { return false; }
            return true;
        }
        /// <summary>
        /// A null argument fails the `is` test and returns false; any other Measurement, including
        /// a derived type, goes to the typed overload.
        /// </summary>
        public override bool Equals(object other)//   EQUALS
        {
            if (!(other is Measurement))
            {
                return false;
            }
            return this.Equals((Measurement)other);
        }
        /// <summary>
        /// Starts from 101, then for each part multiplies by 65111 and adds a CRC32-based hash of
        /// that part. The unchecked block lets the uint arithmetic wrap instead of throwing, and
        /// the final cast back to int keeps the wrapped bits.
        /// </summary>
        public int GetStaticHashCode()//            HASHCODE
        {
            unchecked
            {
                uint hash = 101;
                // A null Name is skipped here, whereas GetContentHashCode passes Name to the hash
                // function without a null check.
                if (Name != null) { hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32); }
                // Value is hashed from its "G" text under the invariant culture, so the result
                // does not depend on the machine's culture: 0.5 always becomes "0.5", never "0,5".
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Value.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(Quantity, Hashfunction.CRC32);
                return (int)hash;
            }
        }
        /// <summary>
        /// Value is left out here because Equals compares it within a tolerance, so only Name
        /// and Quantity are hashed in memory.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                uint hash = 101;
                if (Name != null) { hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32); }
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(Quantity, Hashfunction.CRC32);
                return (int)hash;
            }
        }
        /// <summary>
        /// Uses the same steps and parts as GetCriticalContentHashCode, so both always return the
        /// same number for the same instance.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hash = 101;
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Value.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Quantity, Hashfunction.CRC32);
                return (int)hash;
            }
        }
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hash = 101;
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Value.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = (65111 * hash) + (uint)ExternalTools.GetStaticHashCode(this.Quantity, Hashfunction.CRC32);
                return (int)hash;
            }
        }
        /// <summary>
        /// Only an object whose runtime type is exactly Measurement reaches the typed overload.
        /// Anything else, including a subclass, falls back to Equals(object).
        /// </summary>
        public bool HasEqualContent(object other)//       HASEQUALCONTENT
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(Measurement))
            {
                return HasEqualContent((Measurement)other);
            }
            else
            {
                // For a subclass of Measurement, Equals(object) still compares Name, Value and
                // Quantity. Any other type returns false.
                return this.Equals(other);
            }
        }
        /// <summary>
        /// Dispatches on the exact runtime type in the same way as HasEqualContent(object).
        /// </summary>
        public bool HasEqualCriticalContent(object other)//       HASEQUALCRITICALCONTENT
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(Measurement))
            {
                return HasEqualCriticalContent((Measurement)other);
            }
            else
            {
                return this.Equals(other);
            }
        }
        /// <summary>
        /// Applies the same three checks as Equals(Measurement), with the same 1e-9 tolerance on
        /// Value, and likewise ignores ID.
        /// </summary>
        public bool HasEqualContent(Measurement other)//   HASEQUALCONTENT
        {
            if (other == null) { return false; }
            if (Name != other.Name) { return false; }
            if (!InternalTools.CompareDouble(Value, other.Value, 0.000000001d)) { return false; }
            if (Quantity != other.Quantity) { return false; }
            return true;
        }
        /// <summary>
        /// The checks match HasEqualContent, so for Measurement "critical" content and full content
        /// currently come out the same.
        /// </summary>
        public bool HasEqualCriticalContent(Measurement other)//   HASEQUALCRITICALCONTENT
        {
            if (other == null) { return false; }
            if (Name != other.Name) { return false; }
            if (!InternalTools.CompareDouble(Value, other.Value, 0.000000001d)) { return false; }
            if (Quantity != other.Quantity) { return false; }
            return true;
        }



        /// <summary>
        /// Called only from the constructor. It sets the defaults that Clone and the comparisons
        /// then overwrite or read.
        /// </summary>
        private void Initialize()
        {
            this.Name = string.Empty;
            this.Value = 0.0;
            this.Quantity = Quantity.Length;
        }
        /// <summary>
        /// Holds string constants meant for Measurement.Name. Because Name is compared
        /// case-sensitively, the casing of each value matters.
        /// </summary>
        public static class Names
        {
            // block dimensions
            public const string B_width = "B";
            public const string H_height = "H";
            public const string TF_flangeThickness = "tf";
            public const string TW_webThickness = "tw";
            public const string R_filletRadius = "r";
            public const string D_plateWidth = "d";
            public const string ATL_topFlangeLeftBulgeWidth = "atl";
            public const string BTL_topFlangeLeftBulgeHeight = "btl";
            public const string ATR_topFlangeRightBulgeWidth = "atr";
            public const string BTR_topFlangeRightBulgeHeight = "btr";
            public const string ABL_bottomFlangeLeftBulgeWidth = "abl";
            public const string BBL_bottomFlangeLeftBulgeHeight = "bbl";
            public const string ABR_bottomFlangeRightBulgeWidth = "abr";
            public const string BBR_bottomFlangeRightBulgeHeight = "bbr";
            public const string R1_filletRadius = "r1";
            public const string R2_filletRadius = "r2";
            public const string T_thickness = "t";
            public const string CTL_cantileverTopLeft = "ctl";
            public const string CTR_cantileverTopRight = "ctr";
            /// <summary>
            /// "Bt" here and "bt" below (top flange bulge height) are distinct names, as are "Bb"
            /// and "bb". Equals and HasEqualContent treat such a pair as different measurements.
            /// </summary>
            public const string BT_topWidth = "Bt";
            public const string BB_bottomWidth = "Bb";
            public const string HT_topHeight = "Ht";
            public const string HB_bottomHeight = "Hb";
            public const string TFB_bottomFlangeThickness = "tfb";
            public const string TFT_topFlangeThickness = "tft";
            public const string OR_outerRadius = "or";
            public const string IR_innerRadius = "ir";
            public const string RF_radiusAtFlangeEnd = "rf";
            public const string RW_radiusAtWebEnd = "rw";
            public const string CTF_distanceForTfFromFlangeEnd = "ctf";
            public const string CTW_distanceForTwFromWebEnd = "ctw";
            public const string SW_webSlopeAngle = "sw";
            public const string SF_flangeSlopeAngle = "sf";
            public const string TWB_bottomWebThickness = "twb";
            public const string TWT_topWebThickness = "twt";
            public const string RT_topFilletRadius = "rt";
            public const string RB_bottomFilletRadius = "rb";
            public const string C_lip = "c";
            public const string CT_topLip = "ct";
            public const string CB_bottomLip = "cb";
            public const string CH_webLip = "ch";
            public const string S_angle = "s";
            public const string SFT_topFlangeSlopeAngle = "sft";
            public const string SFB_bottomFlangeSlopeAngle = "sfb";
            public const string SCT_topLipSlopeAngle = "sct";
            public const string SCB_bottomLipSlopeAngle = "scb";
            public const string CCT_topDoubleLip = "cct";
            public const string CCB_bottomDoubleLip = "ccb";
            public const string AT_topFlangeBulgeWidth = "at";
            public const string BT_topFlangeBulgeHeight = "bt";
            public const string AB_bottomFlangeBulgeWidth = "ab";
            public const string BB_bottomFlangeBulgeHeight = "bb";
            public const string WD_webIndent = "wd";
            public const string SFW_webIndentSlopeAngle = "sfw";
            /// <summary>
            /// "a" is a separate name from "at", "ab" and the left/right bulge names such as "atl".
            /// Each constant has to match exactly.
            /// </summary>
            public const string A_width = "a";
            public const string C1_railFold = "c1";
            public const string C2_railFold = "c2";
            public const string S1_railAngle = "s1";
            public const string S2_railAngle = "s2";

            // profile
            public const string N_numberOfSides = "N";
        }
    }
}
