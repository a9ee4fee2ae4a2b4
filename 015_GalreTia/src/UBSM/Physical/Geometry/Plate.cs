using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// A 2D object defining planar panels and floor slabs. Optional polygon-type openings are possible.
    /// This class contains anchor points to define its TOP-FACE placement. TOP-FACE offset is stored in Y axis, as consistent with nodes and other objects.
    /// </summary>

    // Class documentation
    /// <summary>
    /// A 2D object defining planar panels and floor slabs. Optional polygon-type openings are possible.
    /// This class contains anchor points to define its TOP-FACE placement. TOP-FACE offset is stored in Y axis, as consistent with nodes and other objects.
    /// </summary>

    [Serializable]
    public class Plate : ICloneable, IEquatable<Plate>, IHasheable
    {
        // Class members
        public Int32 ID;
        /// <summary>
        /// All reference-typed members are created in the constructor; Clone, Equals and the hash
        /// use them without null checks.
        /// </summary>
        public AliasedString Name;
        public Polygon OuterPolygon;
        public PlateAnchorPlane BoundingBoxAnchorPlane;
        /// <summary>
        /// The offset is stored along local Y, following the convention in the class summary, and
        /// is measured from the anchor plane chosen below.
        /// </summary>
        public Double BoundingBoxOffsetY;
        public Eccentricity Eccentricity;
        /// <summary>
        /// CutOutPolygons are the openings; an empty list means a solid plate.
        /// </summary>
        public List<Polygon> CutOutPolygons;
        public CoordinateSystem LocalCS;
        public Vector3 ReferencePoint;
        public Guid SectionID;
        public List<GuidMapItem> MaterialOverrides;
        [IsNotCriticalContent()]
        public KeyValues AdditionalParameters;

        /// <summary>
        /// A 2D environmental model object defining planar panels and floor slabs.
        /// Optional polygon-type openings are possible.
        /// </summary>
        public Plate()
        {
            Name = new AliasedString();
            OuterPolygon = new Polygon();
            Eccentricity = new Eccentricity();
            CutOutPolygons = new List<Polygon>();
            LocalCS = new CoordinateSystem();
            ReferencePoint = new Vector3();
            MaterialOverrides = new List<GuidMapItem>();
            AdditionalParameters = new KeyValues();
            // Initialize sets the anchor to MidDepthPlane and the offset to 0 after the members
            // exist.
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            // Starting from a new Plate means each field must be assigned below, or the clone
            // silently keeps the constructor default.
            Plate clone = new Plate();
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            // The polygons are cloned deeply because Polygon is mutable, so a shared polygon would
            // let edits on one plate reshape the other.
            clone.OuterPolygon = (Polygon)this.OuterPolygon.Clone();
            clone.BoundingBoxAnchorPlane = this.BoundingBoxAnchorPlane;
            clone.BoundingBoxOffsetY = this.BoundingBoxOffsetY;
            clone.Eccentricity = (Eccentricity)this.Eccentricity.Clone();
            // The cut-out list and each polygon in it are copied for the same reason.
            clone.CutOutPolygons = this.CutOutPolygons.CloneList<Polygon>();
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            clone.ReferencePoint = (Vector3)this.ReferencePoint.Clone();
            clone.SectionID = this.SectionID;
            clone.MaterialOverrides = this.MaterialOverrides.CloneList<GuidMapItem>();
            clone.AdditionalParameters = (KeyValues)this.AdditionalParameters.Clone();
            return clone;
        }
        /// <summary>
        /// Compares this Plate to another Plate. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(Plate other)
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
            // Check OuterPolygon
            if (!this.OuterPolygon.Equals(other.OuterPolygon))
                return false;
            // Check BoundingBoxAnchorPlane
            if (this.BoundingBoxAnchorPlane != other.BoundingBoxAnchorPlane)
                return false;
            // Check BoundingBoxOffsetY
            if (!InternalTools.CompareDouble(this.BoundingBoxOffsetY, other.BoundingBoxOffsetY, 1e-09))
                return false;
            // Check Eccentricity
            if (!this.Eccentricity.Equals(other.Eccentricity))
                return false;
            // Check CutOutPolygons
            if (!this.CutOutPolygons.AreEqual<Polygon>(other.CutOutPolygons, true))
                return false;
            // Check LocalCS
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            // Check ReferencePoint
            if (!this.ReferencePoint.Equals(other.ReferencePoint))
                return false;
            // Check SectioniD
            if (this.SectionID != other.SectionID)
                return false;
            // Check MaterialOverrides
            if (!this.MaterialOverrides.AreEqual<GuidMapItem>(other.MaterialOverrides, true))
                return false;
            // Check AdditionalParameters
            if (!this.AdditionalParameters.Equals(other.AdditionalParameters))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this Plate to another Plate. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Plate))
                return false;
            return this.Equals((Plate)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The plate hash uses seed 131 and multiplier 65609 with wrapping unsigned arithmetic;
            // member order is part of the result.
            UInt32 result = (UInt32)131;
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            // OuterPolygon contributes its own hash, so the plate hash changes whenever that
            // mutable polygon is edited.
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.OuterPolygon, Hashfunction.CRC32);
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.BoundingBoxAnchorPlane, Hashfunction.CRC32);
            // The invariant-culture "G" string keeps the hash the same on machines with different
            // decimal separators.
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.BoundingBoxOffsetY.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Eccentricity, Hashfunction.CRC32);
            // The openings are folded in list order starting at 47, so listing the same openings
            // in another order changes the hash; no openings and a null list both give 47.
            UInt32 tmpCutOutPolygonsHash = 47;
            if (CutOutPolygons != null)
            {
                for (int i = 0; i < this.CutOutPolygons.Count; i++)
                    tmpCutOutPolygonsHash = (UInt32)66359 * tmpCutOutPolygonsHash + (UInt32)ExternalTools.GetStaticHashCode(this.CutOutPolygons[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65609) * result + tmpCutOutPolygonsHash;
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.LocalCS, Hashfunction.CRC32);
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ReferencePoint, Hashfunction.CRC32);
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.SectionID, Hashfunction.CRC32);
            UInt32 tmpMaterialOverridesMapsHash = 47;
            if (this.MaterialOverrides != null)
            {
                for (int i = 0; i < this.MaterialOverrides.Count; i++)
                    tmpMaterialOverridesMapsHash = (UInt32)66359 * tmpMaterialOverridesMapsHash + (UInt32)ExternalTools.GetStaticHashCode(this.MaterialOverrides[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65609) * result + tmpMaterialOverridesMapsHash;
            result = ((UInt32)65609) * result + (UInt32)ExternalTools.GetStaticHashCode(this.AdditionalParameters, Hashfunction.CRC32);
            // The unchecked cast may give a negative result.
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            // The value follows every mutable field, so a plate must not be changed while it is
            // used as a hash key.
            return this.GetStaticHashCode();
        }
        private void Initialize()
        {
            this.BoundingBoxAnchorPlane = PlateAnchorPlane.MidDepthPlane;
            this.BoundingBoxOffsetY = 0;
        }
    }
}
