/*
 * Describes a bolt by its diameter, lengths, head and thread settings and an open set of extra
 * values in Information, and gives it three levels of equality, each with a matching hash. Equals
 * and GetStaticHashCode cover identity and bookkeeping fields as well as geometry. HasEqualContent
 * and GetContentHashCode drop ID, MaterialID, Version, LastChanged and Status. The critical
 * variants also drop Name. Doubles are compared with a 1e-09 tolerance and hashed through their
 * invariant text. The Database* methods return these same hashes, and ReadOnly is copied by Clone
 * but never compared or hashed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Data.SqlTypes;

namespace GalreTia.UBSM.Physical.Connections
{
    /// <summary>
    /// Each new instance starts from the defaults set in Initialize. Any field added later has to
    /// be handled by Clone, Equals, the hash methods and, if it counts as content, both content
    /// comparisons.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class Bolt : ICloneable, IEquatable<Bolt>, IEquatableContent<Bolt>, IHasheable
    {
        /// <summary>
        /// ID, MaterialID, Version, LastChanged and Status decide Equals and GetStaticHashCode, but
        /// HasEqualContent, HasEqualCriticalContent and both content hashes skip them.
        /// </summary>
        [IsNotContent]
        public Guid ID;

        /// <summary>
        /// The content checks compare Name through its own HasEqualContent and GetContentHashCode,
        /// while the critical checks ignore it, so two bolts that differ only in name still have
        /// equal critical content.
        /// </summary>
        [IsNotCriticalContent]
        public General.AliasedString Name;

        [IsNotContent]
        public Guid MaterialID;

        /// <summary>
        /// Diameter, Length, ThreadLength and ThreadPitch are compared with a 1e-09 tolerance
        /// through InternalTools.CompareDouble and hashed as invariant "G" text.
        /// </summary>
        public double Diameter;

        public double Length;

        public double ThreadLength;

        public BoltHeadType HeadType;

        public ThreadMethod ThreadMethod;

        public ThreadType ThreadType;

        public double ThreadPitch;

        /// <summary>
        /// Every comparison uses Information.Equals, including the content ones, and every hash
        /// includes it.
        /// </summary>
        [IgnoreOrderForContent]
        public General.KeyValues Information;

        /// <summary>
        /// Initialize sets this to 1 for a new bolt.
        /// </summary>
        [IsNotContent]
        public int Version;

        [IsNotContent]
        public DateTime LastChanged;

        [IsNotContent]
        public General.DatabaseStatus Status;

        //Database only option

        [IsForDatabase]
        public bool ReadOnly;

        /// <summary>
        /// Key names for entries stored in Information, so head, washer-face, shank and designation
        /// data can be added without new fields.
        /// </summary>
        public static class KeyVal
        {
            public const string HeadHeight = "HeadHeight";
            /// <summary>
            /// The stored key is "WidthAcrossFlats", not the constant's name, so lookups against
            /// existing data must use this exact text.
            /// </summary>
            public const string HeadWidthAcrossFlats = "WidthAcrossFlats";
            public const string HeadWidthAcrossCorners = "WidthAcrossCorners";
            public const string WasherFaceDiameter = "WasherFaceDiameter";
            public const string WasherFaceThickness = "WasherFaceThickness";
            public const string ShankDiameter = "ShankDiameter";
            public const string StandardDesignation = "StandardDesignation";
            public const string PropertyClassDesignation = "PropertyClassDesignation";
        }

        /// <summary>
        /// Name and Information are created before Initialize runs, so a new bolt never holds null
        /// for either and all comparison and hash methods can call into them.
        /// </summary>
        public Bolt()
        {
            Name = new General.AliasedString();
            Information = new General.KeyValues();
            Initialize();
        }

        /// <summary>
        /// Name and Information are copied through their own Clone, so the copy does not share
        /// those objects with the source. All the other fields are value types and are copied
        /// directly, ReadOnly included.
        /// </summary>
        public object Clone()
        {
            Bolt newBolt = new Bolt();
            newBolt.ID = ID;
            newBolt.Name = (General.AliasedString)Name.Clone();
            newBolt.MaterialID = MaterialID;
            newBolt.Diameter = Diameter;
            newBolt.Length = Length;
            newBolt.ThreadLength = ThreadLength;
            newBolt.HeadType = HeadType;
            newBolt.ThreadMethod = ThreadMethod;
            newBolt.ThreadType = ThreadType;
            newBolt.ThreadPitch = ThreadPitch;
            newBolt.Information = (General.KeyValues)Information.Clone();
            newBolt.Version = Version;
            newBolt.LastChanged = LastChanged;
            newBolt.Status = Status;

            //Datebase opion
            newBolt.ReadOnly = ReadOnly;

            return newBolt;
        }

        /// <summary>
        /// Checks fields in declaration order and returns false at the first mismatch. ReadOnly is
        /// the only field left out, so two bolts that differ only in ReadOnly are equal.
        /// </summary>
        public bool Equals(Bolt other)
        {
            if (other == null)
                return false;

            if (ID != other.ID)
                return false;
            if (Name.Equals(other.Name) == false)
                return false;
            if (MaterialID != other.MaterialID)
                return false;
            // Doubles are compared within 1e-09 instead of with ==, so rounding noise from
            // arithmetic or storage does not make two bolts unequal.
            if (InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(Length, other.Length, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09) == false)
                return false;
            if (HeadType != other.HeadType)
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;
            if (Version != other.Version)
                return false;
            if (LastChanged != other.LastChanged)
                return false;
            if (Status != other.Status)
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Bolt))
                return false;

            return this.Equals((Bolt)other);
        }

        /// <summary>
        /// Each field's CRC32-based hash is folded in as stat = stat * 65111 + h in unchecked uint
        /// arithmetic, which wraps modulo 2^32. Starting from 101, the first step gives 6576211 +
        /// h(ID). Field order therefore changes the result, and the final uint is reinterpreted as
        /// int.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint stat = 101;
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(MaterialID, Hashfunction.CRC32);
                // The double is hashed as its invariant "G" string, so the hash does not depend on
                // the current culture: 12.5 always hashes as "12.5", never "12,5".
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(HeadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Version, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(LastChanged, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Status, Hashfunction.CRC32);
                return (int)stat;
            }
        }

        /// <summary>
        /// The hash covers mutable public fields, so changing any of them while a bolt is a key in
        /// a hashed collection moves it to a different bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        /// <summary>
        /// Uses the same fold as GetStaticHashCode but only over content fields. Name contributes
        /// its own content hash, so bolts with equal content but different IDs or versions hash
        /// alike.
        /// </summary>
        public int GetContentHashCode()
        {
            unchecked
            {
                uint stat = 101;
                stat = stat * 65111 + (uint)Name.GetContentHashCode();
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(HeadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return (int)stat;
            }
        }

        /// <summary>
        /// Same as GetContentHashCode with Name removed, which matches HasEqualCriticalContent.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                uint stat = 101;
                //Without Name
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Diameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadLength.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(HeadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadMethod, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadType, Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(ThreadPitch.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 65111 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return (int)stat;
            }
        }

        /// <summary>
        /// A null argument returns false. Only an object whose exact runtime type is Bolt gets the
        /// content comparison. Anything else, including a type derived from Bolt, falls back to
        /// full Equals, which also compares ID and the bookkeeping fields.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null)
                return false;

            if (other.GetType() == typeof(Bolt))
                return this.HasEqualContent((Bolt)other);
            else
                return this.Equals(other);
        }

        /// <summary>
        /// Dispatches the same way as HasEqualContent(object), using the exact Bolt type check
        /// before the critical comparison.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null)
                return false;

            if (other.GetType() == typeof(Bolt))
                return this.HasEqualCriticalContent((Bolt)other);
            else
                return this.Equals(other);
        }

        /// <summary>
        /// Compares Name by content and the geometry, thread and Information fields the same way as
        /// Equals, without identity, material, version, timestamp or status.
        /// </summary>
        public bool HasEqualContent(Bolt other)
        {
            if (other == null)
                return false;

            if (Name.HasEqualContent(other.Name) == false)
                return false;
            if (InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(Length, other.Length, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09) == false)
                return false;
            if (HeadType != other.HeadType)
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Checks the same fields as HasEqualContent(Bolt) except Name.
        /// </summary>
        public bool HasEqualCriticalContent(Bolt other)
        {
            if (other == null)
                return false;

            //Without name
            if (InternalTools.CompareDouble(Diameter, other.Diameter, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(Length, other.Length, 1e-09) == false)
                return false;
            if (InternalTools.CompareDouble(ThreadLength, other.ThreadLength, 1e-09) == false)
                return false;
            if (HeadType != other.HeadType)
                return false;
            if (ThreadMethod != other.ThreadMethod)
                return false;
            if (ThreadType != other.ThreadType)
                return false;
            if (InternalTools.CompareDouble(ThreadPitch, other.ThreadPitch, 1e-09) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;
            return true;
        }

        /// <summary>
        /// Defaults: hexagonal head, ISO rolled thread, visible, not read-only and version 1.
        /// </summary>
        private void Initialize()
        {
            HeadType = BoltHeadType.Hexagonal;
            ThreadType = ThreadType.ISO;
            ThreadMethod = ThreadMethod.RolledThread;

            ReadOnly = false;
            Status = General.DatabaseStatus.Visible;

            // The earliest value SqlDateTime can hold, so the default timestamp stays within the
            // range SQL datetime columns accept, where DateTime.MinValue would not.
            LastChanged = SqlDateTime.MinValue.Value;
            Version = 1;
        }

        /// <summary>
        /// Returns GetStaticHashCode, so the database hash and the in-memory hash are always the
        /// same value. The two methods below do the same for the content and critical hashes.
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
    }
}
