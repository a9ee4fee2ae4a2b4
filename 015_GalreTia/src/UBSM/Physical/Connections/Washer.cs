/*
 * Describes a washer catalogue entry with a name, diameter, washer kind, material reference and
 * key/values, plus version, change time, status and read-only fields kept for database storage. It
 * uses the same three levels of comparison as Nut: full Equals with the static hash, content
 * checks that drop the IDs and database fields, and critical-content checks that also drop the
 * name. Unlike Nut, GetHashCode here is separate from GetStaticHashCode and uses only ID,
 * MaterialID and WasherType. The Database* methods still return the full static hash.
 */
#region Using directives

using System;
using System.Data.SqlTypes;

using GalreTia.UBSM;
using GalreTia.UBSM.General;

#endregion Using directives

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    [CheckEqualContent]
    public class Washer
        : ICloneable, 
        IEquatable<Washer>, IEquatableContent<Washer>, 
        IHasheable
    {
        /// <summary>
        /// Compared by Equals and both hashes but not by either content check.
        /// </summary>
        [IsNotContent]
        public Guid ID;
        /// <summary>
        /// Counted by Equals and the content check, through its own content rule, and skipped by
        /// the critical-content check and its hash.
        /// </summary>
        [IsNotCriticalContent]
        public AliasedString Name;
        /// <summary>
        /// Compared with an absolute tolerance of 1e-09 in every equality method.
        /// </summary>
        public double Diameter;
        /// <summary>
        /// Skipped by both content checks, so washers that differ only in material have equal
        /// content.
        /// </summary>
        [IsNotContent]
        public Guid MaterialID;
        public WasherType WasherType;
        [IgnoreOrderForContent]
        public KeyValues Information;

        #region Database stuff

        [IsNotContent]
        public int Version;
        [IsNotContent]
        public DateTime LastChanged;
        [IsNotContent]
        public DatabaseStatus Status;
        /// <summary>
        /// Copied by Clone but never compared or hashed, so washers that differ only here are equal
        /// under every method.
        /// </summary>
        [IsForDatabase]
        public bool ReadOnly;

        #endregion Database stuff

        #region Constructors, Initializers, Cloners

        /// <summary>
        /// Builds Name and Information before Initialize sets the remaining defaults, so no
        /// reference field starts null.
        /// </summary>
        public Washer()
        {
            Name = new AliasedString();
            Information = new KeyValues();
            Initialize();
        }

        /// <summary>
        /// Copies every field, including the database fields and ReadOnly; Name and Information are
        /// cloned, and the rest are value copies.
        /// </summary>
        public object Clone()
        {
            Washer result = new Washer();

            result.ID = ID;
            result.Name = (AliasedString)Name.Clone();
            result.Diameter = Diameter;
            result.MaterialID = MaterialID;
            result.WasherType = WasherType;
            result.Information = (KeyValues)Information.Clone();
            result.Version = Version;
            result.LastChanged = LastChanged;
            result.Status = Status;
            result.ReadOnly = ReadOnly;

            return result;
        }

        #endregion Constructors, Initializers, Cloners

        #region Comparers

        /// <summary>
        /// Diameter uses the 1e-09 tolerance, the other fields are compared exactly in declaration
        /// order, and ReadOnly is not checked.
        /// </summary>
        public bool Equals(Washer other)
        {
            if ((object)other == null)
                return false;
            if (ID != other.ID)
                return false;
            if (!Name.Equals(other.Name))
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (MaterialID != other.MaterialID)
                return false;
            if (WasherType != other.WasherType)
                return false;
            if (!Information.Equals(other.Information))
                return false;
            if (Version != other.Version)
                return false;
            if (LastChanged != other.LastChanged)
                return false;
            if (Status != other.Status)
                return false;

            return true;
        }

        /// <summary>
        /// Null or any non-Washer object returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Washer))
                return false;

            return Equals((Washer)other);
        }

        #endregion Comparers

        #region HashCode

        /// <summary>
        /// Seed 107 and multiplier 65269, wrapping on overflow; the first step gives 107 × 65269 =
        /// 6,983,783 plus the hash of ID. Diameter enters as invariant "G" text, and
        /// DatabaseHashCode returns this value.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 107;
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(WasherType, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Version, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(LastChanged, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Status, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        /// <summary>
        /// Folds only ID, MaterialID and WasherType, and Equals compares all three exactly, so any
        /// two washers that Equals accepts get the same value here.
        /// </summary>
        public override int GetHashCode()
        {
            // Diameter is compared with a tolerance, so it is left out of the in-memory hash.
            unchecked
            {
                uint hash = 107;
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(WasherType, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }

        /// <summary>
        /// Same seed and multiplier, restricted to the fields HasEqualContent compares; Name
        /// contributes its content hash.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hash = 107;
                hash = 65269 * hash + (uint)Name.GetContentHashCode();
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(WasherType, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        /// <summary>
        /// The content hash without Name, matching the field list of HasEqualCriticalContent.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hash = 107;
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(WasherType, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }

        /// <summary>
        /// An object of exactly type Washer gets the content check, a subclass instance falls back
        /// to full Equals, and any other type returns false.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null)
                return false;
            if (other.GetType() == typeof(Washer))
                return HasEqualContent((Washer)other);
            else
                return this.Equals(other);
        }
        /// <summary>
        /// Same routing, ending in the critical-content comparison for an exact Washer.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null)
                return false;
            if (other.GetType() == typeof(Washer))
                return HasEqualCriticalContent((Washer)other);
            else
                return this.Equals(other);
        }

        /// <summary>
        /// Checks Name by its content rule, Diameter within 1e-09, WasherType and Information, and
        /// ignores the IDs and database fields.
        /// </summary>
        public bool HasEqualContent(Washer other)
        {
            if (other == null)
                return false;
            if (!Name.HasEqualContent(other.Name))
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (WasherType != other.WasherType)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }
        /// <summary>
        /// Like HasEqualContent without Name.
        /// </summary>
        public bool HasEqualCriticalContent(Washer other)
        {
            if (other == null)
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (WasherType != other.WasherType)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }

        #endregion HashCode

        #region Initializers

        /// <summary>
        /// LastChanged starts at SqlDateTime.MinValue, the smallest value a SQL Server datetime
        /// accepts, and Version starts at 1.
        /// </summary>
        private void Initialize()
        {
            WasherType = WasherType.Circular;
            ReadOnly = false;
            Status = DatabaseStatus.Visible;
            LastChanged = SqlDateTime.MinValue.Value;
            Version = 1;
        }

        #endregion Initializers

        #region IDatabaseable Members

        /// <summary>
        /// Each of these three returns the matching Get* hash unchanged.
        /// </summary>
        public int DatabaseHashCode()
        {
            return GetStaticHashCode();
        }
        public int DatabaseContentHashCode()
        {
            return GetContentHashCode();
        }
        public int DatabaseCriticalContentHashCode()
        {
            return GetCriticalContentHashCode();
        }

        #endregion IDatabaseable Members

        /// <summary>
        /// Each constant's value is the same text as its name.
        /// </summary>
        public static class KeyVal
        {
            public const string InnerDiameter = "InnerDiameter";
            public const string OuterDiameter = "OuterDiameter";
            public const string Thickness = "Thickness";
            public const string InnerChamfer = "InnerChamfer";
            public const string OuterChamfer = "OuterChamfer";
            public const string StandardDesignation = "StandardDesignation";
            public const string PropertyClassDesignation = "PropertyClassDesignation";
        }
    }
}
