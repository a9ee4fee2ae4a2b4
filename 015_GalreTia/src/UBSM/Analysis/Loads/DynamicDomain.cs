/*
 * Holds the settings of a dynamic analysis domain as public fields, which the constructor sets to
 * false or zero through Initialize. Clone copies every field into a new instance. Equals compares
 * the fields one by one, and it compares the two doubles with a tolerance through
 * InternalTools.CompareDouble. GetStaticHashCode combines a CRC32 hash of each field into one
 * value, and GetHashCode returns that value.
 */
using System;

using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads {

    /// <summary>
    /// A class that represents a dynamic analysis solving domain.
    /// </summary>
    [Serializable]
    public class DynamicDomain : ICloneable, IEquatable<DynamicDomain>, IHasheable {
        // Fields
        public bool Periodic;
        public bool Synchronized;
        public bool UseAbsolutePeriod;
        public double AbsolutePeriod;
        /// <summary>
        /// Stored as a plain int with no range check here; Equals and the hash treat it as an exact
        /// integer.
        /// </summary>
        public int RelativePeriodReferenceMode;
        public double RelativePeriodFraction;
        public int SamplePoints;
        public bool EnforceMinimumSamplePointsPerPeriod;
        public int MinimumSamplePointsPerPeriod;
        public int ResultPoints;
        public bool ApplyQSC;



        // Private methods
        private void Initialize() {
            // Every field starts at false or zero, so two newly constructed instances compare
            // equal and hash alike.
            this.Periodic = false;
            this.Synchronized = false;
            this.UseAbsolutePeriod = false;
            this.AbsolutePeriod = 0;
            this.RelativePeriodReferenceMode = 0;
            this.RelativePeriodFraction = 0;
            this.SamplePoints = 0;
            this.EnforceMinimumSamplePointsPerPeriod = false;
            this.MinimumSamplePointsPerPeriod = 0;
            this.ResultPoints = 0;
            this.ApplyQSC = false;
        }


        // Constructor
        public DynamicDomain() {
            this.Initialize();
        }


        #region ICloneable Members

        /// <summary>
        /// Copies each field in turn. All fields are value types, so the clone shares no state with
        /// the source. A field added to the class must also be copied here, or the clone keeps its
        /// default.
        /// </summary>
        public object Clone() {
            DynamicDomain clone = new DynamicDomain();
            clone.Periodic = this.Periodic;
            clone.Synchronized = this.Synchronized;
            clone.UseAbsolutePeriod = this.UseAbsolutePeriod;
            clone.AbsolutePeriod = this.AbsolutePeriod;
            clone.RelativePeriodReferenceMode = this.RelativePeriodReferenceMode;
            clone.RelativePeriodFraction = this.RelativePeriodFraction;
            clone.SamplePoints = this.SamplePoints;
            clone.EnforceMinimumSamplePointsPerPeriod = this.EnforceMinimumSamplePointsPerPeriod;
            clone.MinimumSamplePointsPerPeriod = this.MinimumSamplePointsPerPeriod;
            clone.ResultPoints = this.ResultPoints;
            clone.ApplyQSC = this.ApplyQSC;
            return clone;
        }

        #endregion

        #region IEquatable<DynamicDomain> Members

        /// <summary>
        /// Returns false at the first field that differs. Booleans and integers must match exactly.
        /// The two doubles count as equal when CompareDouble accepts them with tolerance 1e-09.
        /// </summary>
        public bool Equals(DynamicDomain other) {
            if (other == null) return false;
            if (this.Periodic != other.Periodic) return false;
            if (this.Synchronized != other.Synchronized) return false;
            if (this.UseAbsolutePeriod != other.UseAbsolutePeriod) return false;
            if (!InternalTools.CompareDouble(this.AbsolutePeriod, other.AbsolutePeriod, 1e-09)) return false;
            if (this.RelativePeriodReferenceMode != other.RelativePeriodReferenceMode) return false;
            if (!InternalTools.CompareDouble(this.RelativePeriodFraction, other.RelativePeriodFraction, 1e-09)) return false;
            if (this.SamplePoints != other.SamplePoints) return false;
            if (this.EnforceMinimumSamplePointsPerPeriod != other.EnforceMinimumSamplePointsPerPeriod) return false;
            if (this.MinimumSamplePointsPerPeriod != other.MinimumSamplePointsPerPeriod) return false;
            if (this.ResultPoints != other.ResultPoints) return false;
            if (this.ApplyQSC != other.ApplyQSC) return false;
            return true;
        }

        #endregion

        /// <summary>
        /// Anything that is not a DynamicDomain, including null, is unequal. Otherwise the call is
        /// passed to the typed overload.
        /// </summary>
        public override bool Equals(object other) {
            if (!(other is DynamicDomain)) return false;
            return Equals((DynamicDomain)other);
        }

        #region IHasheable Members

        /// <summary>
        /// Starts from 109, and for each field in declaration order it multiplies by 65447 and adds
        /// that field's CRC32 hash. For example, after Periodic the value is 65447 * 109 + h =
        /// 7133723 + h. In the default unchecked context the uint arithmetic wraps modulo 2^32, and
        /// the final cast reinterprets the bits as an int. Reordering these lines changes the
        /// result.
        /// </summary>
        public int GetStaticHashCode() {
            uint hash = 109;
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.Periodic, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.Synchronized, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.UseAbsolutePeriod, Hashfunction.CRC32);
            // Each double is hashed through its invariant-culture "G" text, so the result does not
            // depend on the current culture's decimal separator.
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.AbsolutePeriod.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.RelativePeriodReferenceMode, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.RelativePeriodFraction.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.SamplePoints, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.EnforceMinimumSamplePointsPerPeriod, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.MinimumSamplePointsPerPeriod, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.ResultPoints, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(this.ApplyQSC, Hashfunction.CRC32);
            return (int)hash;
        }

        /// <summary>
        /// Uses the field-based hash, so instances with identical field values get the same hash
        /// code.
        /// </summary>
        public override int GetHashCode() {
            return GetStaticHashCode();
        }

        #endregion

    }

}
