using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// One part of a pad footing; it has no ID or name of its own and is identified only by its
    /// position in the footing's Parts list.
    /// </summary>
    [Serializable]
    public class PadFootingPart : ICloneable, IEquatable<PadFootingPart>, IHasheable
    {
        // Class members
        public Guid SectionID;
        public Boolean SectionMirroredAroundZAxis;
        public List<GuidMapItem> MaterialOverrides;
        /// <summary>
        /// Height is left at 0 by the constructor, and nothing here requires it to be positive.
        /// </summary>
        public Double Height;

        public PadFootingPart()
        {
            // Only the list needs creating; the GUID, flag and height take their type defaults.
            MaterialOverrides = new List<GuidMapItem>();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            PadFootingPart clone = new PadFootingPart();
            clone.SectionID = this.SectionID;
            clone.SectionMirroredAroundZAxis = this.SectionMirroredAroundZAxis;
            clone.MaterialOverrides = this.MaterialOverrides.CloneList<GuidMapItem>();
            clone.Height = this.Height;
            return clone;
        }
        /// <summary>
        /// Compares this PadFootingPart to another PadFootingPart. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(PadFootingPart other)
        {
            // Check if the other object is null
            if (other == null)
                return false;
            // Check SectioniD
            if (this.SectionID != other.SectionID)
                return false;
            // Check SectionMirroredAroundZAxis
            if (this.SectionMirroredAroundZAxis != other.SectionMirroredAroundZAxis)
                return false;
            // Check MaterialOverrides
            if (!this.MaterialOverrides.AreEqual<GuidMapItem>(other.MaterialOverrides, true))
                return false;
            // Check Height
            if (!InternalTools.CompareDouble(this.Height, other.Height, 1e-09))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this PadFootingPart to another PadFootingPart. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is PadFootingPart))
                return false;
            return this.Equals((PadFootingPart)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The part hash uses seed 137 and multiplier 65731; the overrides list folds in order
            // starting at 47, and an empty list hashes the same as a null one.
            UInt32 result = (UInt32)137;
            result = ((UInt32)65731) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionID, Hashfunction.CRC32);
            result = ((UInt32)65731) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionMirroredAroundZAxis, Hashfunction.CRC32);
            UInt32 tmpMaterialOverridesHash = 47;
            if (this.MaterialOverrides != null)
            {
                for (int i = 0; i < this.MaterialOverrides.Count; i++)
                    tmpMaterialOverridesHash = (UInt32)66359 * tmpMaterialOverridesHash + (UInt32)ExternalTools.GetStaticHashCode(this.MaterialOverrides[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65731) * result + tmpMaterialOverridesHash;
            // The height is turned into text with the invariant culture so the hash does not
            // depend on the machine's locale.
            result = ((UInt32)65731) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Height.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }

    // Class documentation
    /// <summary>
    /// Defines a simple foundation block, centered around ReferencePoint.
    /// </summary>

    [Serializable]
    public class PadFooting : ICloneable, IEquatable<PadFooting>, IHasheable
    {
        // Class members
        public Int32 ID;
        /// <summary>
        /// All reference-typed members are created in the constructor and are assumed non-null
        /// below.
        /// </summary>
        public AliasedString Name;
        public BarPosition ReferencePointPosition;
        public CoordinateSystem LocalCS;
        public PadFootingType PadFootingType;
        /// <summary>
        /// Parts are kept in order, and both Equals and the hash are sensitive to that order.
        /// </summary>
        public List<PadFootingPart> Parts;
        public BarCardinalPoint CardinalPoint;
        // Other
        [IsNotCriticalContent()]
        public KeyValues AdditionalParameters;

        public PadFooting()
        {
            Name = new AliasedString();
            ReferencePointPosition = new BarPosition();
            LocalCS = new CoordinateSystem();
            Parts = new List<PadFootingPart>();
            AdditionalParameters = new KeyValues();
            // Initialize sets PadFootingType to Simple and CardinalPoint to MidDepthCentre, rather
            // than the enums' zero values.
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            PadFooting clone = new PadFooting();
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            clone.ReferencePointPosition = (BarPosition)this.ReferencePointPosition.Clone();
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            clone.PadFootingType = this.PadFootingType;
            // Each part is cloned, so changing a part's height on the clone leaves the original
            // footing unchanged.
            clone.Parts = this.Parts.CloneList<PadFootingPart>();
            clone.CardinalPoint = this.CardinalPoint;
            clone.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();
            return clone;
        }
        /// <summary>
        /// Compares this PadFooting to another PadFooting. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(PadFooting other)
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
            // Check ReferencePoint
            if (!this.ReferencePointPosition.Equals(other.ReferencePointPosition))
                return false;
            // Check LocalCS
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            // Check PadFootingType
            if (this.PadFootingType != other.PadFootingType)
                return false;
            // Check Parts
            if (!this.Parts.AreEqual<PadFootingPart>(other.Parts, true))
                return false;
            // Check CardinalPoint
            if (this.CardinalPoint != other.CardinalPoint)
                return false;
            // Check AdditionalParameters
            if (!this.AdditionalParameters.Equals(other.AdditionalParameters))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this PadFooting to another PadFooting. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is PadFooting))
                return false;
            return this.Equals((PadFooting)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The footing hash uses seed 139 and multiplier 65929 with wrapping; changing the
            // order of the lines changes every stored value.
            UInt32 result = (UInt32)139;
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ReferencePointPosition, Hashfunction.CRC32);
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.LocalCS, Hashfunction.CRC32);
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.PadFootingType, Hashfunction.CRC32);
            // Parts fold in order starting at 47, each through its own GetStaticHashCode; an empty
            // list gives the same contribution as a null one.
            UInt32 tmpPartsHash = 47;
            if (this.Parts != null)
            {
                for (int i = 0; i < this.Parts.Count; i++)
                    tmpPartsHash = (UInt32)66359 * tmpPartsHash + (UInt32)ExternalTools.GetStaticHashCode(this.Parts[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65929) * result + tmpPartsHash;
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.CardinalPoint, Hashfunction.CRC32);
            // AdditionalParameters is part of the hash even though it is marked as non-critical
            // content.
            result = ((UInt32)65929) * result + (UInt32)ExternalTools.GetStaticHashCode(this.AdditionalParameters, Hashfunction.CRC32);
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        private void Initialize()
        {
            this.CardinalPoint = BarCardinalPoint.MidDepthCentre;
            this.PadFootingType = PadFootingType.Simple;
        }

        #region KeyValue access helpers

        /// <summary>
        /// These constants are the key names expected in AdditionalParameters; using them avoids
        /// spelling mismatches between writers and readers.
        /// </summary>
        public static class KeyVal
        {
            public const String DimX = "DimX";
            public const String DimY = "DimY";
            public const String DimZ = "DimZ";
        }

        #endregion

    }
}
