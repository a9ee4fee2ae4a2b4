/*
 * Describes a nut catalogue entry: thread diameter and pitch, thread method and type, nut kind, a
 * name, a material reference and extra key/values, plus version, change time, status and read-only
 * fields kept for database storage. Three levels of comparison sit side by side. Equals and
 * GetStaticHashCode include the identity and database fields. The content pair drops ID,
 * MaterialID, Version, LastChanged and Status. The critical-content pair also drops Name. The
 * Database* methods return the matching hash unchanged, and each object-typed HasEqual* overload
 * sends exact Nut instances to its typed version.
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
    public class Nut
        : ICloneable, 
        IEquatable<Nut>, IEquatableContent<Nut>, 
        IHasheable
    {
        /// <summary>
        /// Takes part in Equals and the static hash but in neither content check, so two catalogue
        /// copies with different IDs can still match on content.
        /// </summary>
        [IsNotContent]
        public Guid ID;
        /// <summary>
        /// Counted by Equals and by the content check, through its own content rule; left out of
        /// the critical-content check and its hash.
        /// </summary>
        [IsNotCriticalContent]
        public AliasedString Name;
        /// <summary>
        /// Every equality method compares this with an absolute tolerance of 1e-09 through
        /// InternalTools.CompareDouble.
        /// </summary>
        public double Diameter;
        public double ThreadPitch;
        public ThreadMethod ThreadMethod;
        public ThreadType ThreadType;
        /// <summary>
        /// Skipped by both content checks, so nuts that differ only in material have equal content.
        /// </summary>
        [IsNotContent]
        public Guid MaterialID;
        public NutType NutType;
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
        /// Copied by Clone but never compared or hashed, so two nuts that differ only in this flag
        /// are equal under every method here.
        /// </summary>
        [IsForDatabase]
        public bool ReadOnly;

        #endregion Database stuff

        #region Constructors, Initializers, Cloners

        /// <summary>
        /// Creates Name and Information before Initialize sets the enum and database defaults, so
        /// every reference field is non-null on a new nut.
        /// </summary>
        public Nut()
        {
            Name = new AliasedString();
            Information = new KeyValues();
            Initialize();
        }

        /// <summary>
        /// Copies every field, including the database fields and ReadOnly; Name and Information go
        /// through their own Clone, and the rest are value copies.
        /// </summary>
        public object Clone()
        {
            Nut result = new Nut();

            result.ID = ID;
            result.Name = (AliasedString)Name.Clone();
            result.Diameter = Diameter;
            result.ThreadPitch = ThreadPitch;
            result.ThreadMethod = ThreadMethod;
            result.ThreadType = ThreadType;
            result.MaterialID = MaterialID;
            result.NutType = NutType;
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
        /// The doubles use the 1e-09 tolerance and every other field is compared exactly, in
        /// declaration order; ReadOnly is not checked.
        /// </summary>
        public bool Equals(Nut other)
        {
            if ((object)other == null)
                return false;
            if (ID != other.ID)
                return false;
            if (!Name.Equals(other.Name))
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09))
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (MaterialID != other.MaterialID)
                return false;
            if (NutType != other.NutType)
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
        /// Null or any non-Nut object returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Nut))
                return false;

            return Equals((Nut)other);
        }

        #endregion Comparers

        #region HashCode

        /// <summary>
        /// Starts at 113 and folds each field with the multiplier 65447 in wrapping uint
        /// arithmetic; the first step gives 113 × 65447 = 7,395,511 plus the hash of ID.
        /// DatabaseHashCode returns this value.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 113;
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                // Doubles are hashed as their "G" text in the invariant culture, so the machine's
                // culture does not affect the hash: 0.5 is hashed as "0.5" and never as "0,5".
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(NutType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Version, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(LastChanged, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Status, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        public override int GetHashCode() { return GetStaticHashCode(); }

        /// <summary>
        /// Uses the same seed and multiplier but only the fields HasEqualContent compares; Name
        /// contributes its own content hash instead of its full hash.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint hash = 113;
                hash = 65447 * hash + (uint)Name.GetContentHashCode();
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(NutType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        /// <summary>
        /// The content hash without Name, covering exactly the fields HasEqualCriticalContent
        /// compares.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint hash = 113;
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(NutType, Hashfunction.CRC32);
                hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }

        /// <summary>
        /// Only an object whose runtime type is exactly Nut gets the content check. An instance of
        /// a subclass falls back to full Equals, which also compares ID and the database fields.
        /// Any other type returns false.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null)
                return false;
            if (other.GetType() == typeof(Nut))
                return HasEqualContent((Nut)other);
            else
                return this.Equals(other);
        }
        /// <summary>
        /// Same routing as HasEqualContent(object), ending in the critical-content comparison for
        /// an exact Nut.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null)
                return false;
            if (other.GetType() == typeof(Nut))
                return HasEqualCriticalContent((Nut)other);
            else
                return this.Equals(other);
        }

        /// <summary>
        /// Compares the fields of Equals minus ID, MaterialID, Version, LastChanged and Status,
        /// with Name judged by its own HasEqualContent.
        /// </summary>
        public bool HasEqualContent(Nut other)
        {
            if (other == null)
                return false;
            if (!Name.HasEqualContent(other.Name))
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09))
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (NutType != other.NutType)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }
        /// <summary>
        /// Also leaves out Name, so nuts with different names but matching size, thread, type and
        /// Information pass here.
        /// </summary>
        public bool HasEqualCriticalContent(Nut other)
        {
            if (other == null)
                return false;
            if (!InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09))
                return false;
            if (!InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09))
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (NutType != other.NutType)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }

        #endregion HashCode

        #region Initializers

        /// <summary>
        /// LastChanged starts at SqlDateTime.MinValue, the earliest value a SQL Server datetime
        /// column accepts, and Version starts at 1; ThreadMethod keeps its enum default.
        /// </summary>
        private void Initialize()
        {
            NutType = NutType.Hexagonal;
            ThreadType = ThreadType.ISO;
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
            public const string WasherFaceDiameter = "WasherFaceDiameter";
            public const string WasherFaceThickness = "WasherFaceThickness";
            public const string Height = "Height";
            public const string WidthAcrossFlats = "WidthAcrossFlats";
            public const string WidthAcrossCorners = "WidthAcrossCorners";
            public const string StandardDesignation = "StandardDesignation";
            public const string PropertyClassDesignation = "PropertyClassDesignation";
        }
    }
}
