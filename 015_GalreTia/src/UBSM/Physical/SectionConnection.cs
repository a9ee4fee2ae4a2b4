/*
 * Defines three serializable, database-backed section records: the connection rule between two
 * sections, a section that varies between a begin and an end section, and a plate section built
 * from two section IDs. Each type offers three levels of comparison, each with a matching hash.
 * Equals and GetStaticHashCode cover the full record. HasEqualContent and GetContentHashCode skip
 * fields marked IsNotContent. The critical variants also skip IsNotCriticalContent fields. The
 * object overloads of the content checks route exact-type arguments to the typed versions and fall
 * back to Equals otherwise. The Database* methods return the same three hashes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using GalreTia.UBSM.General;
namespace GalreTia.UBSM.Physical {
    /// <summary>
    /// The CheckEqualContent attribute pairs with the content comparison members below. ID is
    /// excluded from every comparison, so two connections with different IDs but the same flag and
    /// points count as equal.
    /// </summary>
    [Serializable()]
    [CheckEqualContent()]
    public class SectionConnection : ICloneable, IEquatable<SectionConnection>, IEquatableContent<SectionConnection>, IHasheable {
        /// <summary>
        /// Copied by Clone but left out of Equals, both content checks and all three hashes.
        /// </summary>
        [IsForDatabase()]
        [IsNotContent()]
        public int ID;
        public bool IsPredefined;
        /// <summary>
        /// Marked IgnoreOrderForContent; the content hashes below sum the point hashes, so
        /// reordering the list does not change them, while GetStaticHashCode folds the points in
        /// order.
        /// </summary>
        [IgnoreOrderForContent()]
        public List<CorrespondingPoint> CustomDefinition;
        /// <summary>
        /// The list is created before Initialize runs; Initialize only sets IsPredefined to true.
        /// </summary>
        public SectionConnection() {
            this.CustomDefinition = new List<CorrespondingPoint>();
            Initialize();
        }
        public object Clone() {
            SectionConnection clone = new SectionConnection();
            clone.ID = this.ID;
            clone.IsPredefined = this.IsPredefined;
            // The list goes through InternalTools.CloneList rather than a reference copy, so the
            // clone gets its own list object.
            clone.CustomDefinition = GalreTia.UBSM.InternalTools.CloneList(this.CustomDefinition);
            return clone;
        }
        /// <summary>
        /// Checks IsPredefined first and then the point lists through InternalTools.AreEqual, whose
        /// third argument is true here but false in the content checks.
        /// </summary>
        public bool Equals(SectionConnection other) {
            if (other is null) {
                return false;
            }

            if (this.IsPredefined != other.IsPredefined) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.AreEqual(this.CustomDefinition, other.CustomDefinition, true) == false) {
                return false;
            }
            return true;
        }
        public override bool Equals(object other) {
            if (!(other is SectionConnection)) {
                return false;
            }
            return Equals((SectionConnection)other);
        }
        /// <summary>
        /// Seed 59 and multiplier 65609. IsPredefined is folded in first, then one combined value
        /// for the list.
        /// </summary>
        public int GetStaticHashCode() {
            uint hash = (uint)59;
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsPredefined, Hashfunction.CRC32);
            // The list value starts at 47 and is multiplied by 66359 before each point's hash is
            // added, so order matters: for points a then b it is (47 × 66359 + h(a)) × 66359 +
            // h(b). A null list and an empty list both leave it at 47 and hash the same.
            uint hash_ofList = (uint)47;
            if (!(this.CustomDefinition is null)) {
                for (int i = 0; i < this.CustomDefinition.Count; i++) {
                    hash_ofList = hash_ofList * 66359 + (uint)ExternalTools.GetStaticHashCode(this.CustomDefinition[i], Hashfunction.CRC32);
                }
            }

            hash = hash * 65609 + hash_ofList;
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
        /// <summary>
        /// Unlike GetStaticHashCode, this adds each point's own content hash to 47 with no
        /// multiplier, so [a, b] and [b, a] both give 47 + c(a) + c(b). This matches the
        /// order-ignoring content comparison.
        /// </summary>
        public int GetContentHashCode() {
            uint hash = (uint)59;
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsPredefined, Hashfunction.CRC32);
            uint hash_ofList = (uint)47;
            if (!(this.CustomDefinition is null)) {
                for (int i = 0; i < this.CustomDefinition.Count; i++) {
                    hash_ofList += (uint)this.CustomDefinition[i].GetContentHashCode();
                }
            }

            hash = hash * 65609 + hash_ofList;
            return (int)hash;
        }
        /// <summary>
        /// Same shape as GetContentHashCode, but each point contributes its critical-content hash.
        /// </summary>
        public int GetCriticalContentHashCode() {
            uint hash = (uint)59;
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.IsPredefined, Hashfunction.CRC32);
            uint hash_ofList = (uint)47;
            if (!(this.CustomDefinition is null)) {
                for (int i = 0; i < this.CustomDefinition.Count; i++) {
                    hash_ofList += (uint)this.CustomDefinition[i].GetCriticalContentHashCode();
                }
            }

            hash = hash * 65609 + hash_ofList;
            return (int)hash;
        }
        /// <summary>
        /// The exact GetType test sends only SectionConnection itself to the typed overload. A
        /// derived instance or any other type falls back to Equals(object), which is false for
        /// non-SectionConnection values.
        /// </summary>
        public bool HasEqualContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(SectionConnection)) {
                return HasEqualContent((SectionConnection)other);
            }
            return Equals(other);
        }
        public bool HasEqualCriticalContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(SectionConnection)) {
                return HasEqualCriticalContent((SectionConnection)other);
            }
            return Equals(other);
        }
        /// <summary>
        /// Compares IsPredefined and then the lists through InternalTools.AreEqualContent with
        /// false as its last argument. The critical overload below performs the same two checks.
        /// </summary>
        public bool HasEqualContent(SectionConnection other) {
            if (other is null) {
                return false;
            }

            if (this.IsPredefined != other.IsPredefined) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.AreEqualContent(this.CustomDefinition, other.CustomDefinition, false) == false) {
                return false;
            }
            return true;
        }
        public bool HasEqualCriticalContent(SectionConnection other) {
            if (other is null) {
                return false;
            }

            if (this.IsPredefined != other.IsPredefined) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.AreEqualContent(this.CustomDefinition, other.CustomDefinition, false) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// New connections start as predefined with an empty custom list.
        /// </summary>
        private void Initialize() {
            this.IsPredefined = true;
        }
    }
    /// <summary>
    /// A section that runs from a begin section to an end section, each referenced by Guid and
    /// version, joined by a SectionConnection and rotated by Rotation. Content comparison drops
    /// every IsNotContent field, and critical comparison also drops Name.
    /// </summary>
    [Serializable()]
    [CheckEqualContent()]
    public class VariableSection : ICloneable, IEquatable<VariableSection>, IEquatableContent<VariableSection>, IHasheable {
        /// <summary>
        /// ID, the two section versions, Version, LastChanged and Status are IsNotContent, so only
        /// Name, the two section IDs, Connection and Rotation reach the content checks.
        /// </summary>
        [IsNotContent()]
        public Guid ID;
        [IsNotCriticalContent()]
        public General.AliasedString Name;
        public Guid BeginSectionID;
        [IsNotContent()]
        public int BeginSectionVersion;
        public Guid EndSectionID;
        [IsNotContent()]
        public int EndSectionVersion;
        public SectionConnection Connection;
        public double Rotation;
        [IsNotContent()]
        public int Version;
        [IsNotContent()]
        public DateTime LastChanged;
        [IsNotContent()]
        public General.DatabaseStatus Status;
        /// <summary>
        /// Copied by Clone, but Equals and every hash leave it out, so two sections that differ
        /// only here compare equal.
        /// </summary>
        [IsForDatabase()]
        public bool ReadOnly;
        /// <summary>
        /// Name and Connection are created before Initialize so Clone, Equals and the hashes can
        /// call into them.
        /// </summary>
        public VariableSection() {
            this.Name = new General.AliasedString();
            this.Connection = new SectionConnection();
            Initialize();
        }
        public object Clone() {
            VariableSection clone = new VariableSection();
            clone.ID = this.ID;
            // Name and Connection are cloned through their own Clone methods. The Guids, ints,
            // double, DateTime and Status are assigned directly.
            clone.Name = (GalreTia.UBSM.General.AliasedString)this.Name.Clone();
            clone.BeginSectionID = this.BeginSectionID;
            clone.BeginSectionVersion = this.BeginSectionVersion;
            clone.EndSectionID = this.EndSectionID;
            clone.EndSectionVersion = this.EndSectionVersion;
            clone.Connection = (SectionConnection)this.Connection.Clone();
            clone.Rotation = this.Rotation;
            clone.Version = this.Version;
            clone.LastChanged = this.LastChanged;
            clone.Status = this.Status;
            clone.ReadOnly = this.ReadOnly;
            return clone;
        }
        /// <summary>
        /// Compares every field except ReadOnly, in declaration order, and stops at the first
        /// difference.
        /// </summary>
        public bool Equals(VariableSection other) {
            if (other is null) {
                return false;
            }

            if (this.ID != other.ID) {
                return false;
            }
            if (this.Name.Equals(other.Name) == false) {
                return false;
            }
            if (this.BeginSectionID != other.BeginSectionID) {
                return false;
            }
            if (this.BeginSectionVersion != other.BeginSectionVersion) {
                return false;
            }
            if (this.EndSectionID != other.EndSectionID) {
                return false;
            }
            if (this.EndSectionVersion != other.EndSectionVersion) {
                return false;
            }
            if (this.Connection.Equals(other.Connection) == false) {
                return false;
            }
            // Rotation is compared with InternalTools.CompareDouble and a tolerance of 1e-09
            // rather than ==.
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.Rotation, other.Rotation, 1e-09) == false) {
                return false;
            }
            if (this.Version != other.Version) {
                return false;
            }
            if (this.LastChanged != other.LastChanged) {
                return false;
            }
            if (this.Status != other.Status) {
                return false;
            }

            return true;
        }
        public override bool Equals(object other) {
            if (!(other is VariableSection)) {
                return false;
            }
            return Equals((VariableSection)other);
        }
        /// <summary>
        /// Seed 67 and multiplier 65731, folding eleven fields in declaration order with wrapping
        /// uint arithmetic. The first step gives 67 × 65731 = 4,403,977 plus the ID hash.
        /// </summary>
        public int GetStaticHashCode() {
            uint hash = (uint)67;
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.BeginSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.BeginSectionVersion, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.EndSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.EndSectionVersion, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Connection, Hashfunction.CRC32);
            // Rotation is hashed through its "G" invariant-culture text, so a value such as 0.5
            // always hashes as "0.5", whatever the current culture's decimal separator.
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Rotation.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
        /// <summary>
        /// Uses the same seed and multiplier over the content fields only. Name and Connection
        /// contribute their own content hashes rather than ExternalTools hashes.
        /// </summary>
        public int GetContentHashCode() {
            uint hash = (uint)67;
            hash = hash * 65731 + (uint)this.Name.GetContentHashCode();
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.BeginSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.EndSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)this.Connection.GetContentHashCode();
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Rotation.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hash;
        }
        /// <summary>
        /// Drops Name from the content hash and uses Connection's critical hash, matching
        /// HasEqualCriticalContent.
        /// </summary>
        public int GetCriticalContentHashCode() {
            uint hash = (uint)67;
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.BeginSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.EndSectionID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)this.Connection.GetCriticalContentHashCode();
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Rotation.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hash;
        }
        /// <summary>
        /// An exact-type match goes to the typed content check. Any other object falls back to full
        /// Equals.
        /// </summary>
        public bool HasEqualContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(VariableSection)) {
                return HasEqualContent((VariableSection)other);
            }
            return Equals(other);
        }
        public bool HasEqualCriticalContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(VariableSection)) {
                return HasEqualCriticalContent((VariableSection)other);
            }
            return Equals(other);
        }
        /// <summary>
        /// Checks Name content, both section IDs, Connection content and Rotation within 1e-09;
        /// versions, status and timestamps are ignored.
        /// </summary>
        public bool HasEqualContent(VariableSection other) {
            if (other is null) {
                return false;
            }

            if (this.Name.HasEqualContent(other.Name) == false) {
                return false;
            }
            if (this.BeginSectionID != other.BeginSectionID) {
                return false;
            }
            if (this.EndSectionID != other.EndSectionID) {
                return false;
            }
            if (this.Connection.HasEqualContent(other.Connection) == false) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.Rotation, other.Rotation, 1e-09) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as HasEqualContent minus the Name check, with Connection compared at critical
        /// level.
        /// </summary>
        public bool HasEqualCriticalContent(VariableSection other) {
            if (other is null) {
                return false;
            }

            if (this.BeginSectionID != other.BeginSectionID) {
                return false;
            }
            if (this.EndSectionID != other.EndSectionID) {
                return false;
            }
            if (this.Connection.HasEqualCriticalContent(other.Connection) == false) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.Rotation, other.Rotation, 1e-09) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both section versions start at 1, while Version is not set here and so starts at 0.
        /// </summary>
        private void Initialize() {
            this.BeginSectionVersion = 1;
            this.EndSectionVersion = 1;
            this.Rotation = 0;
            this.ReadOnly = false;
            this.Status = GalreTia.UBSM.General.DatabaseStatus.Visible;
            // Uses SqlDateTime.MinValue, converted to DateTime, rather than DateTime.MinValue,
            // which is earlier than the SQL datetime type can store.
            this.LastChanged = (DateTime)SqlDateTime.MinValue;
        }

        /// <summary>
        /// These three methods return GetStaticHashCode, GetContentHashCode and
        /// GetCriticalContentHashCode unchanged.
        /// </summary>
        public int DatabaseHashCode() {
            return GetStaticHashCode();
        }

        public int DatabaseContentHashCode() {
            return GetContentHashCode();
        }

        public int DatabaseCriticalContentHashCode() {
            return GetCriticalContentHashCode();
        }

    }
    /// <summary>
    /// A plate section defined from two section IDs, labelled X and Z, an anchor plane for the Z
    /// section, and an offset along local Y. Only the anchor plane and the offset count as critical
    /// content, with Name added for plain content.
    /// </summary>
    [Serializable()]
    [CheckEqualContent()]
    public class PlateSection : ICloneable, IEquatable<PlateSection>, IEquatableContent<PlateSection>, IHasheable {
        [IsNotContent()]
        public Guid ID;
        [IsNotCriticalContent()]
        public General.AliasedString Name;
        /// <summary>
        /// Both section IDs are IsNotContent, so they take part in Equals and GetStaticHashCode but
        /// in neither content check nor content hash.
        /// </summary>
        [IsNotContent()]
        public Guid SectionXID;
        [IsNotContent()]
        public Guid SectionZID;
        /// <summary>
        /// Compared with != and hashed through ExternalTools; Initialize defaults it to
        /// MidDepthPlane.
        /// </summary>
        public Geometry.PlateAnchorPlane SectionZAnchorPlane;
        public double OffsetSectionZInYLocalDir;
        [IsNotContent()]
        public int Version;
        [IsNotContent()]
        public DateTime LastChanged;
        [IsNotContent()]
        public General.DatabaseStatus Status;
        [IsForDatabase()]
        public bool ReadOnly;
        /// <summary>
        /// Only Name needs constructing; every other field is a Guid, number, DateTime or value set
        /// in Initialize.
        /// </summary>
        public PlateSection() {
            this.Name = new General.AliasedString();
            Initialize();
        }
        /// <summary>
        /// Name is cloned through its own Clone. All other fields are assigned directly.
        /// </summary>
        public object Clone() {
            PlateSection clone = new PlateSection();
            clone.ID = this.ID;
            clone.Name = (GalreTia.UBSM.General.AliasedString)this.Name.Clone();
            clone.SectionXID = this.SectionXID;
            clone.SectionZID = this.SectionZID;
            clone.SectionZAnchorPlane = this.SectionZAnchorPlane;
            clone.OffsetSectionZInYLocalDir = this.OffsetSectionZInYLocalDir;
            clone.Version = this.Version;
            clone.LastChanged = this.LastChanged;
            clone.Status = this.Status;
            clone.ReadOnly = this.ReadOnly;
            return clone;
        }
        /// <summary>
        /// Compares every field except ReadOnly and stops at the first mismatch; the offset uses
        /// CompareDouble with a 1e-09 tolerance.
        /// </summary>
        public bool Equals(PlateSection other) {
            if (other is null) {
                return false;
            }

            if (this.ID != other.ID) {
                return false;
            }
            if (this.Name.Equals(other.Name) == false) {
                return false;
            }
            if (this.SectionXID != other.SectionXID) {
                return false;
            }
            if (this.SectionZID != other.SectionZID) {
                return false;
            }
            if (this.SectionZAnchorPlane != other.SectionZAnchorPlane) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.OffsetSectionZInYLocalDir, other.OffsetSectionZInYLocalDir, 1e-09) == false) {
                return false;
            }
            if (this.Version != other.Version) {
                return false;
            }
            if (this.LastChanged != other.LastChanged) {
                return false;
            }
            if (this.Status != other.Status) {
                return false;
            }

            return true;
        }
        public override bool Equals(object other) {
            if (!(other is PlateSection)) {
                return false;
            }
            return Equals((PlateSection)other);
        }
        /// <summary>
        /// Seed 73 and multiplier 65929 over nine fields. The first step gives 73 × 65929 =
        /// 4,812,817 plus the ID hash. The offset is hashed from its invariant "G" string, as
        /// Rotation is in VariableSection.
        /// </summary>
        public int GetStaticHashCode() {
            uint hash = (uint)73;
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.SectionXID, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.SectionZID, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.SectionZAnchorPlane, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.OffsetSectionZInYLocalDir.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
        /// <summary>
        /// Folds only Name's content hash, the anchor plane and the offset, because both section
        /// IDs are excluded from content.
        /// </summary>
        public int GetContentHashCode() {
            uint hash = (uint)73;
            hash = hash * 65929 + (uint)this.Name.GetContentHashCode();
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.SectionZAnchorPlane, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.OffsetSectionZInYLocalDir.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hash;
        }
        /// <summary>
        /// Like the content hash without Name, leaving just the anchor plane and the offset.
        /// </summary>
        public int GetCriticalContentHashCode() {
            uint hash = (uint)73;
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.SectionZAnchorPlane, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.OffsetSectionZInYLocalDir.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hash;
        }
        /// <summary>
        /// An exact PlateSection goes to the typed check; anything else, including a derived
        /// instance, falls back to Equals.
        /// </summary>
        public bool HasEqualContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(PlateSection)) {
                return HasEqualContent((PlateSection)other);
            }
            return Equals(other);
        }
        public bool HasEqualCriticalContent(object other) {
            if (other is null) {
                return false;
            }
            if (other.GetType() == typeof(PlateSection)) {
                return HasEqualCriticalContent((PlateSection)other);
            }
            return Equals(other);
        }
        /// <summary>
        /// Checks Name content, then the anchor plane, then the offset within 1e-09; the section
        /// IDs are not compared.
        /// </summary>
        public bool HasEqualContent(PlateSection other) {
            if (other is null) {
                return false;
            }

            if (this.Name.HasEqualContent(other.Name) == false) {
                return false;
            }
            if (this.SectionZAnchorPlane != other.SectionZAnchorPlane) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.OffsetSectionZInYLocalDir, other.OffsetSectionZInYLocalDir, 1e-09) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Compares only the anchor plane and the offset, so two plates built from different
        /// sections can still match here.
        /// </summary>
        public bool HasEqualCriticalContent(PlateSection other) {
            if (other is null) {
                return false;
            }

            if (this.SectionZAnchorPlane != other.SectionZAnchorPlane) {
                return false;
            }
            if (GalreTia.UBSM.InternalTools.CompareDouble(this.OffsetSectionZInYLocalDir, other.OffsetSectionZInYLocalDir, 1e-09) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike VariableSection, this sets Version to 1. LastChanged uses the SQL-compatible
        /// minimum date.
        /// </summary>
        private void Initialize() {
            this.SectionZAnchorPlane = GalreTia.UBSM.Physical.Geometry.PlateAnchorPlane.MidDepthPlane;
            this.OffsetSectionZInYLocalDir = 0;
            this.ReadOnly = false;
            this.Status = GalreTia.UBSM.General.DatabaseStatus.Visible;
            this.LastChanged = (DateTime)SqlDateTime.MinValue;
            this.Version = 1;
        }
        /// <summary>
        /// These three methods return the three hash levels above unchanged.
        /// </summary>
        public int DatabaseHashCode() {
            return GetStaticHashCode();
        }

        public int DatabaseContentHashCode() {
            return GetContentHashCode();
        }

        public int DatabaseCriticalContentHashCode() {
            return GetCriticalContentHashCode();
        }
    }
}
