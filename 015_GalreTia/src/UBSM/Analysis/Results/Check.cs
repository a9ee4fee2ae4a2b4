using System;
using System.Globalization;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Results {
    /// <summary>
    /// Represents a check.
    /// </summary>
    [Serializable]
    public class Check : ICloneable, IEquatable<Check>, IHasheable {
        /// <summary>
        /// Gets or sets the name of the standard test.
        /// </summary>
        /// <value>The name of the test.</value>
        public AliasedString Name;

        /// <summary>
        /// Gets or sets the national standard this check belongs to.
        /// </summary>
        /// <value>The standard.</value>
        public Standards Standard;

        /// <summary>
        /// Gets or sets the status of this check.
        /// </summary>
        /// <value>The status.</value>
        public CheckStatus Status;

        /// <summary>
        /// Gets or sets the PURPOSE of the UNITY CHECK RATIO (0-1)
        /// </summary>
        /// <value>The unity check.</value>
        public double UnityCheck;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        public KeyValues Options;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize() {
            // Defaults for a new check: no standard, unchecked status and a unity check of 0.
            Standard = GalreTia.UBSM.General.Standards.NotSpecified;
            Status = CheckStatus.Unchecked;
            UnityCheck = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Check" /> class.
        /// </summary>
        public Check() {
            Name = new AliasedString();
            Options = new KeyValues();

            // Name and Options are created before Initialize, which only sets the value fields, so
            // a new check never holds null references.
            Initialize();
        }

        #region ICloneable members

        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        public object Clone() {
            // The new instance's Name and Options are replaced below by their own clones, so
            // editing the copy never changes this check's name or options.
            Check clone = new Check();

            clone.Name = (AliasedString)this.Name.Clone();
            clone.Standard = this.Standard;
            clone.Status = this.Status;
            clone.UnityCheck = this.UnityCheck;
            clone.Options = (KeyValues)this.Options.Clone();

            return clone;
        }
        #endregion

        #region IEquatable<Check> members

        /// <summary>
        /// Determines whether the specified object is equal to the current instance.
        /// </summary>
        public bool Equals(Check other) {
            if ( other == null ) return false;

            if ( !(Name.Equals(other.Name)) ) return false;
            if ( !(Standard == other.Standard) ) return false;
            if ( !(Status == other.Status) ) return false;
            // UnityCheck goes through InternalTools.CompareDouble with a tolerance argument of
            // 1e-9 instead of ==.
            if ( !(InternalTools.CompareDouble(UnityCheck, other.UnityCheck, 1e-9)) ) return false;
            if ( !(Options.Equals(other.Options)) ) return false;

            return true;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current instance.
        /// </summary>
        public override bool Equals(object other) {
            // A null argument fails the is test, so this returns false for null.
            if ( !(other is Check) ) return false;
        
            return Equals((Check)other);
        }
        #endregion

        #region IHasheable members

        /// <summary>
        /// Returns a Hashfunction that is not instance-dependant (static function)
        /// </summary>
        public int GetStaticHashCode() {
            // Hashcode V2
            // Initialise variables:
            const uint HashInit = 137;
            // Each field folds in as HashPrime * hash + fieldHash, so field order is part of the
            // value; reordering these lines changes every hash.
            const uint HashPrime = 65111;

            uint hash = HashInit;

            // Calculate hash:
            hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
            hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Status, Hashfunction.CRC32);
            // The ratio is hashed as invariant "G" text, so the hash does not depend on the
            // current culture's decimal separator.
            hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(UnityCheck.ToString("G",CultureInfo.InvariantCulture),Hashfunction.CRC32);
            hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Options, Hashfunction.CRC32);

            // The cast keeps all 32 bits, so large values come out negative.
            return (int)hash;
        }

        /// <summary>
        /// Returns a Hashfunction that is not instance-dependant (static function)
        /// </summary>
        public override int GetHashCode() {
            // The hash comes from mutable public fields, so changing a check while it is a
            // dictionary key or in a HashSet makes it unfindable.
            return GetStaticHashCode();
        }
        #endregion
    }
}
