/*
 * Describes an anchor bolt as a record of geometry, thread and anchor-type fields plus database
 * bookkeeping, and compares it at three levels. Full equality and GetStaticHashCode cover every
 * field except ReadOnly. Content comparison and GetContentHashCode drop ID, MaterialID, Version,
 * LastChanged and Status, and critical-content comparison and its hash also drop Name. The
 * Database* methods only forward to these three hashes. Clone assigns every field and calls Clone
 * on Name and Information rather than sharing them.
 */
namespace GalreTia.UBSM.Physical.Connections
{
    using GalreTia.UBSM.General;
    using System;
    using System.Data.SqlTypes;
    using System.Globalization;

    /// <summary>
    /// A bolt connecting a base plate or base profile
    /// on a foundation using a concrete pourous.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class AnchorBolt : ICloneable, IEquatable<AnchorBolt>, IEquatableContent<AnchorBolt>, IHasheable
    {
        #region constructor
        /// <summary>
        /// Name and Information are created before Initialize runs, so Clone, Equals and the hash
        /// methods can dereference them on a new instance. ID, MaterialID and the numeric
        /// dimensions keep their default values until set.
        /// </summary>
        public AnchorBolt()
		{
            this.Name = new AliasedString();
            this.Information = new KeyValues();
            Initialize();
		}
        #endregion

        #region KeyVal class
        /// <summary>
        /// String constants whose values match their own names.
        /// </summary>
        public static class KeyVal
        {
            public const string StandardDesignation = "StandardDesignation";
            public const string PropertyClassDesignation = "PropertyClassDesignation";
            public const string BendRadius = "BendRadius";
            public const string BendLength = "BendLength";
        }
        #endregion

        #region properties
        /// <summary>
        /// Used by Equals and GetStaticHashCode but skipped by both content comparisons and both
        /// content hashes.
        /// </summary>
        [IsNotContent]
        public Guid ID;
        /// <summary>
        /// Compared in Equals and HasEqualContent but left out of HasEqualCriticalContent and
        /// GetCriticalContentHashCode.
        /// </summary>
        [IsNotCriticalContent]
        public AliasedString Name;
        [IsNotContent]
        public Guid MaterialID;
        /// <summary>
        /// Diameter, Length, ThreadLength and ThreadPitch are compared through
        /// InternalTools.CompareDouble with a 1e-09 tolerance at every comparison level.
        /// </summary>
        public double Diameter;
        public double Length;
        /// <summary>
        /// uncut, rolled, or turned
        /// </summary>
        public ThreadMethod ThreadMethod;
        /// <summary>
        /// type of thread as coarse, metric, whit worth, iso…
        /// </summary>
        public ThreadType ThreadType;
        public double ThreadLength;
        /// <summary>
        /// Thread pitch is the distance between adjacent threads.
        /// </summary>
        public double ThreadPitch;
        public AnchorType AnchorType;
        /// <summary>
        /// Compared with its own Equals at every level, including critical content.
        /// </summary>
        [IgnoreOrderForContent]
        public KeyValues Information;
        /// <summary>
        /// Version, LastChanged and Status join ID and MaterialID as fields read only by Equals and
        /// GetStaticHashCode.
        /// </summary>
        [IsNotContent]
        public int Version;
        [IsNotContent]
        public DateTime LastChanged;
        [IsNotContent]
        public DatabaseStatus Status;
        #endregion

        #region interfaces
        /// <summary>
        /// Copied by Clone but read by no equality or hash method here, so two bolts that differ
        /// only in ReadOnly compare equal.
        /// </summary>
        [IsForDatabase]
        public bool ReadOnly;
        #endregion

        #region public methods
        /// <summary>
        /// Value fields and enums are assigned directly, while Name and Information go through
        /// their own Clone and are cast back. Both must be non-null because they are dereferenced.
        /// </summary>
        public object Clone()
        {
            AnchorBolt result = new AnchorBolt();
            result.ID = this.ID;
            result.Name = (AliasedString)this.Name.Clone();
            result.MaterialID = this.MaterialID;
            result.Diameter = this.Diameter;
            result.Length = this.Length;
            result.ThreadMethod = this.ThreadMethod;
            result.ThreadType = this.ThreadType;
            result.ThreadLength = this.ThreadLength;
            result.ThreadPitch = this.ThreadPitch;
            result.AnchorType = this.AnchorType;
            result.Information = (KeyValues)this.Information.Clone();
            result.Version = this.Version;
            result.LastChanged = this.LastChanged;
            result.Status = this.Status;
            result.ReadOnly = this.ReadOnly;
            return result;
        }

        /// <summary>
        /// Checks fields in declaration order and returns false at the first mismatch. A null other
        /// gives false, but Name and Information must be non-null on this instance.
        /// </summary>
        public bool Equals(AnchorBolt other)
        {
            if (other == null) { return false; }
            if (ID != other.ID) { return false; }
            if (!Name.Equals(other.Name)) { return false; }
            if (MaterialID != other.MaterialID) { return false; }
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(Length, other.Length, 1e-09)) { return false; }
            if (this.ThreadMethod != other.ThreadMethod) { return false; }
            if (this.ThreadType != other.ThreadType) { return false; }
            if (!InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09)) { return false; }
            if (this.AnchorType != other.AnchorType) { return false; }
            if (!this.Information.Equals(other.Information)) { return false; }
            if (this.Version != other.Version) { return false; }
            if (this.LastChanged != other.LastChanged) { return false; }
            if (this.Status != other.Status) { return false; }
            return true;
        }

        /// <summary>
        /// A null or non-AnchorBolt argument fails the is test and yields false. An instance of a
        /// derived type passes and is compared field by field.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is AnchorBolt)) { return false; }
            return Equals((AnchorBolt)other);
        }

        /// <summary>
        /// Folds each field into an unsigned accumulator with hash = 66107 * hash + fieldHash,
        /// starting from 83. The first step is therefore 66107 * 83 = 5486881 plus the ID hash, and
        /// reordering the steps changes the result. Doubles are hashed from their "G" text in the
        /// invariant culture, so the value does not depend on the current culture's decimal
        /// separator. The products pass 32 bits quickly and rely on unsigned wrap-around in the
        /// default unchecked context, and the final cast keeps the bit pattern.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 83u;
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadMethod, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.AnchorType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.Information, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);
            return (int)hash;
        }

        /// <summary>
        /// Delegates so that hash-based collections see the same value that DatabaseHashCode
        /// returns.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        /// <summary>
        /// Uses the same seed and multiplier as GetStaticHashCode but only the fields
        /// HasEqualContent checks. Name contributes its own GetContentHashCode instead of a static
        /// hash.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hash = 83u;
            hash = 66107u * hash + (uint)Name.GetContentHashCode();
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadMethod, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.AnchorType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.Information, Hashfunction.CRC32);
            return (int)hash;
        }

        /// <summary>
        /// Identical to GetContentHashCode without the Name step, matching the fields that
        /// HasEqualCriticalContent compares.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash = 83u;
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadMethod, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.ThreadType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.AnchorType, Hashfunction.CRC32);
            hash = 66107u * hash + (uint)ExternalTools.GetStaticHashCode(this.Information, Hashfunction.CRC32);
            return (int)hash;
        }

        /// <summary>
        /// The exact-type test sends only a plain AnchorBolt to the typed overload. A derived
        /// instance falls back to Equals(object), which also compares ID, Version and the other
        /// database fields. Any other type returns false there.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(AnchorBolt)) { return HasEqualContent((AnchorBolt)other); }
            return this.Equals(other);
        }

        /// <summary>
        /// Dispatches like HasEqualContent(object): an exact AnchorBolt goes to the critical
        /// overload and anything else goes to full Equals.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(AnchorBolt)) { return HasEqualCriticalContent((AnchorBolt)other); }
            return this.Equals(other);
        }

        /// <summary>
        /// Compares Name with its own HasEqualContent, the measurements with tolerance, the enums
        /// exactly and Information with Equals. Identity and database fields are ignored, so two
        /// records with different IDs can match.
        /// </summary>
        public bool HasEqualContent(AnchorBolt other)
        {
            if (other == null) { return false; }
            if (!Name.HasEqualContent(other.Name)) { return false; }
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(Length, other.Length, 1e-09)) { return false; }
            if (this.ThreadMethod != other.ThreadMethod) { return false; }
            if (this.ThreadType != other.ThreadType) { return false; }
            if (!InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09)) { return false; }
            if (this.AnchorType != other.AnchorType) { return false; }
            if (!this.Information.Equals(other.Information)) { return false; }
            return true;
        }

        /// <summary>
        /// The same checks as HasEqualContent minus Name, so bolts that differ only in name, ID or
        /// database fields still match.
        /// </summary>
        public bool HasEqualCriticalContent(AnchorBolt other)
        {
            if (other == null) { return false; }
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(Length, other.Length, 1e-09)) { return false; }
            if (this.ThreadMethod != other.ThreadMethod) { return false; }
            if (this.ThreadType != other.ThreadType) { return false; }
            if (!InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09)) { return false; }
            if (this.AnchorType != other.AnchorType) { return false; }
            if (!this.Information.Equals(other.Information)) { return false; }
            return true;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Sets enum defaults and database bookkeeping, with Version starting at 1.
        /// </summary>
        private void Initialize()
        {
            this.AnchorType = AnchorType.LBolt;
            this.ThreadType = ThreadType.ISO;
            this.ThreadMethod = ThreadMethod.RolledThread;
            this.ReadOnly = false;
            this.Status = DatabaseStatus.Visible;
            // SqlDateTime.MinValue is the earliest value a SQL Server datetime accepts, and
            // DateTime.MinValue lies before it, so this default stays storable.
            this.LastChanged = SqlDateTime.MinValue.Value;
            this.Version = 1;
        }

        /// <summary>
        /// Forwards to GetStaticHashCode. The next two methods forward to the content and
        /// critical-content hashes in the same way.
        /// </summary>
        public int DatabaseHashCode()
        {
            return this.GetStaticHashCode();
        }

        public int DatabaseContentHashCode()
        {
            return this.GetContentHashCode();
        }

        public int DatabaseCriticalContentHashCode()
        {
            return this.GetCriticalContentHashCode();
        }
        #endregion
    }
}
