using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// A 1D structural member that always consists of 2 nodes and has a CentrePoint as LocationPoint.
    /// </summary>

    // Class documentation
    /// <summary>
    /// A 1D structural member that always consists of 2 nodes and has a CentrePoint as LocationPoint.
    /// </summary>

    [Serializable]
    public class Bar : ICloneable, IEquatable<Bar>, IHasheable
    {
        // Class members
        public Int32 ID;
        /// <summary>
        /// Every reference-typed member is created in the constructor, so Clone, Equals and the
        /// hash can call into it without a null check as long as no caller assigns null afterwards.
        /// </summary>
        public AliasedString Name;
        public BarPosition Begin;
        public BarPosition End;
        public BarCardinalPoint CardinalPoint;
        public BarDirectrix Directrix;
        public CoordinateSystem LocalCS;
        // The cross-section (shrunk or stretched) is defined as the breadth and the depth of the bar's bounding box in it's local coordinate system
        // The length of the bar is determined by the distance between the two START and END points
        public Guid SectionID;
        public List<GuidMapItem> MaterialOverrides;
        public Boolean SectionMirroredAroundZAxis;
        public PartModifiers Modifiers;
        // Other
        [IsNotCriticalContent()]
        public KeyValues AdditionalParameters;

        /// <summary>
        /// A 1D structural member, purely describing geometric and non-structural parameters, without any loads or boundary conditions.
        /// </summary>
        public Bar()
        {
            Name = new AliasedString();
            Begin = new BarPosition();
            End = new BarPosition();
            Directrix = new BarDirectrix();
            LocalCS = new CoordinateSystem();
            MaterialOverrides = new List<GuidMapItem>();
            Modifiers = new PartModifiers();
            AdditionalParameters = new KeyValues();
            // Initialize runs after the member objects exist and sets the non-zero defaults; a
            // fresh Bar therefore has CardinalPoint MidDepthCentre rather than the enum's zero
            // value.
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            // The clone is built through the constructor, so its defaults are replaced field by
            // field below; any member added to the class must also be copied here or the clone
            // keeps the constructor's default.
            Bar clone = new Bar();
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            clone.Begin = (BarPosition)this.Begin.Clone();
            clone.End = (BarPosition)this.End.Clone();
            // CardinalPoint, SectionID and the flag are value types, so plain assignment already
            // copies them.
            clone.CardinalPoint = this.CardinalPoint;
            clone.Directrix = (BarDirectrix)this.Directrix.Clone();
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            clone.SectionID = this.SectionID;
            // CloneList copies the list itself so that adding or removing overrides on the clone
            // leaves this bar's list unchanged.
            clone.MaterialOverrides = this.MaterialOverrides.CloneList<GuidMapItem>();
            clone.SectionMirroredAroundZAxis = this.SectionMirroredAroundZAxis;
            clone.Modifiers = (PartModifiers)this.Modifiers.Clone();
            clone.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();
            return clone;
        }
        /// <summary>
        /// Compares this Bar to another Bar. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(Bar other)
        {
            // Check if the other object is null
            if (other == null)
                return false;
            // Check ID
            if (this.ID != other.ID)
                return false;
            // Check Name
            if (!this.Name.Equals(other.Name))
                return false;
            // Check Begin
            if (!this.Begin.Equals(other.Begin))
                return false;
            // Check End
            if (!this.End.Equals(other.End))
                return false;
            // Check CardinalPoint
            if (this.CardinalPoint != other.CardinalPoint)
                return false;
            // Check Directrix
            if (!this.Directrix.Equals(other.Directrix))
                return false;
            // Check LocalCS
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            // Check SectioniD
            if (this.SectionID != other.SectionID)
                return false;
            // Check MaterialOverrides
            if (!this.MaterialOverrides.AreEqual<GuidMapItem>(other.MaterialOverrides, true))
                return false;
            // Check SectionMirroredAroundZAxis
            if (this.SectionMirroredAroundZAxis != other.SectionMirroredAroundZAxis)
                return false;
            // Check Modifiers
            if (!this.Modifiers.Equals(other.Modifiers))
                return false;
            // Check AdditionalParameters
            if (!this.AdditionalParameters.Equals(other.AdditionalParameters))
                return false;
            // Every member, including AdditionalParameters, is compared here even though it is
            // marked as non-critical content, so two bars differing only in extra parameters are
            // not equal.
            return true;
        }
        /// <summary>
        /// Compares this Bar to another Bar. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            // A null or any other type fails the "is" test, so Equals(object) returns false rather
            // than throwing.
            if (!(other is Bar))
                return false;
            return this.Equals((Bar)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // Each member folds in as result = 65111 * result + memberHash in unsigned arithmetic,
            // so overflow wraps instead of throwing; the order of the lines is part of the value,
            // and moving or inserting a line changes every stored hash.
            UInt32 result = (UInt32)109;
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Begin, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.End, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.CardinalPoint, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Directrix, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.LocalCS, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionID, Hashfunction.CRC32);
            // The list is hashed as its own chain starting at 47 with multiplier 66359; an empty
            // or null list both give 47, so the two are not told apart by the hash.
            UInt32 tmpMaterialOverridesMapsHash = 47;
            if (this.MaterialOverrides != null)
            {
                // Elements are folded in list order, so the same overrides in another order give a
                // different hash.
                for (int i = 0; i < this.MaterialOverrides.Count; i++)
                    tmpMaterialOverridesMapsHash = (UInt32)66359 * tmpMaterialOverridesMapsHash + (UInt32)ExternalTools.GetStaticHashCode(this.MaterialOverrides[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65111) * result + tmpMaterialOverridesMapsHash;
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionMirroredAroundZAxis, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Modifiers, Hashfunction.CRC32);
            result = ((UInt32)65111) * result + (UInt32)ExternalTools.GetStaticHashCode(this.AdditionalParameters, Hashfunction.CRC32);
            // The unchecked cast keeps the 32 bits as they are, so values above Int32.MaxValue
            // come out negative.
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            // GetHashCode depends on mutable public fields, so a bar changed while stored in a
            // hash set or as a dictionary key can no longer be found there.
            return this.GetStaticHashCode();
        }
        private void Initialize()
        {
            this.CardinalPoint = BarCardinalPoint.MidDepthCentre;
            this.SectionMirroredAroundZAxis = false;
        }
    }
}
