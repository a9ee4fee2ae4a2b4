using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// A 2D structural member that with predefined vertices. It consists of 2 or more nodes and has a single CentrePoint as LocationPoint.
    /// A polybar has local coordinate systems for each section along it's poly-line. Only local Y and Z axes are defined, because the orientation
    /// of the local X-axis is unknown.
    /// </summary>

    // Class documentation
    /// <summary>
    /// A 2D structural member that with predefined vertices. It consists of 2 or more nodes and has a single CentrePoint as LocationPoint.
    /// A polybar has local coordinate systems for each section along it's poly-line. Only local Y and Z axes are defined, because the orientation
    /// of the local X-axis is unknown.
    /// </summary>

    [Serializable]
    public class PolyBar : ICloneable, IEquatable<PolyBar>, IHasheable
    {
        // Class members
        public Int32 ID;
        /// <summary>
        /// As in Bar, every reference-typed member is created in the constructor and is assumed
        /// non-null by Clone, Equals and the hash.
        /// </summary>
        public AliasedString Name;
        public BarPosition Begin;
        public BarPosition End;
        public BarCardinalPoint CardinalPoint;
        /// <summary>
        /// InnerVertices holds only the points between Begin and End, so a straight polybar has an
        /// empty list.
        /// </summary>
        public List<PolylineVertex> InnerVertices;
        /// <summary>
        /// LocalCSs holds one coordinate system per section along the polyline; nothing here keeps
        /// its count in step with the vertices.
        /// </summary>
        public List<CoordinateSystem> LocalCSs;
        // The cross-section (shrunk or stretched) is defined as the breadth and the depth of the bar's bounding box in it's local coordinate system
        // The length of the bar is determined by the distance between the two START and END points
        public Guid SectionID;
        public Boolean SectionMirroredAroundZAxis;

        public List<GuidMapItem> MaterialOverrides;
        public PartModifiers Modifiers;
        // Other
        [IsNotCriticalContent()]
        public KeyValues AdditionalParameters;

        /// <summary>
        /// A 2D polyline type structural member.
        /// </summary>
        public PolyBar()
        {
            Name = new AliasedString();
            Begin = new BarPosition();
            End = new BarPosition();
            InnerVertices = new List<PolylineVertex>();
            LocalCSs = new List<CoordinateSystem>();
            MaterialOverrides = new List<GuidMapItem>();
            Modifiers = new PartModifiers();
            AdditionalParameters = new KeyValues();
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            // Every member must be copied explicitly, because the constructor gives the clone
            // fresh empty lists and default values.
            PolyBar clone = new PolyBar();
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            clone.Begin = (BarPosition)this.Begin.Clone();
            clone.End = (BarPosition)this.End.Clone();
            clone.CardinalPoint = this.CardinalPoint;
            // CloneList gives the clone its own vertex and coordinate system lists, so editing the
            // clone's geometry does not move this polybar.
            clone.InnerVertices = this.InnerVertices.CloneList<PolylineVertex>();
            clone.LocalCSs = this.LocalCSs.CloneList<CoordinateSystem>();
            clone.SectionID = this.SectionID;
            clone.SectionMirroredAroundZAxis = this.SectionMirroredAroundZAxis;
            clone.MaterialOverrides = this.MaterialOverrides.CloneList<GuidMapItem>();
            clone.Modifiers = (PartModifiers)this.Modifiers.Clone();
            clone.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();
            return clone;
        }
        /// <summary>
        /// Compares this PolyBar to another PolyBar. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(PolyBar other)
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
            // Check InnerVertices
            if (!this.InnerVertices.AreEqual<PolylineVertex>(other.InnerVertices, true))
                return false;
            // Both lists are compared in order, so the same vertices or coordinate systems in
            // another order make the polybars unequal.
            if (!this.LocalCSs.AreEqual<CoordinateSystem>(other.LocalCSs, true))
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
            // Check Modifiers
            if (!this.Modifiers.Equals(other.Modifiers))
                return false;
            // Check AdditionalParameters
            if (!this.AdditionalParameters.Equals(other.AdditionalParameters))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this PolyBar to another PolyBar. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is PolyBar))
                return false;
            return this.Equals((PolyBar)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The seed 113 and multiplier 65269 differ from those of the other classes, which
            // keeps a PolyBar from hashing like a Bar with the same shared members.
            UInt32 result = (UInt32)113;
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Begin, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.End, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.CardinalPoint, Hashfunction.CRC32);
            // Each list gets its own sub-chain starting at 47; an empty list and a null list both
            // add 47.
            UInt32 tmpInnerVerticesHash = 47;
            if (this.InnerVertices != null)
            {
                for (int i = 0; i < this.InnerVertices.Count; i++)
                    tmpInnerVerticesHash = (UInt32)66359 * tmpInnerVerticesHash + (UInt32)ExternalTools.GetStaticHashCode(this.InnerVertices[i], Hashfunction.CRC32);
            }
            // The folded list hash is combined like a single member, so moving this line changes
            // every stored hash.
            result = ((UInt32)65269) * result + tmpInnerVerticesHash;
            UInt32 tmpLocalCSsHash = 47;
            if (this.LocalCSs != null)
            {
                for (int i = 0; i < this.LocalCSs.Count; i++)
                    tmpLocalCSsHash = (UInt32)66359 * tmpLocalCSsHash + (UInt32)ExternalTools.GetStaticHashCode(this.LocalCSs[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65269) * result + tmpLocalCSsHash;
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionID, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionMirroredAroundZAxis, Hashfunction.CRC32);
            UInt32 tmpMaterialOverridesHash = 47;
            if (this.MaterialOverrides != null)
            {
                for (int i = 0; i < this.MaterialOverrides.Count; i++)
                    tmpMaterialOverridesHash = (UInt32)66359 * tmpMaterialOverridesHash + (UInt32)ExternalTools.GetStaticHashCode(this.MaterialOverrides[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65269) * result + tmpMaterialOverridesHash;
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Modifiers, Hashfunction.CRC32);
            result = ((UInt32)65269) * result + (UInt32)ExternalTools.GetStaticHashCode(this.AdditionalParameters, Hashfunction.CRC32);
            // The unchecked cast may produce a negative value; the bits are kept unchanged.
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows mutable public fields, so a polybar must not change while it is
            // used as a key.
            return this.GetStaticHashCode();
        }
        private void Initialize()
        {
            this.CardinalPoint = BarCardinalPoint.MidDepthCentre;
            this.SectionMirroredAroundZAxis = false;
        }
    }
}
