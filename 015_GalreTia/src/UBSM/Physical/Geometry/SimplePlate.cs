using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// Simple class used for Finite Element Meshing only.
    /// This class contains anchor points to define its TOP-FACE placement. TOP-FACE offset is stored in Y axis, as consistent with nodes and other objects.
    /// ReferencePoint is stored locally and shifted when LocalCS Origin changes.
    /// </summary>

    // Class documentation
    /// <summary>
    /// Simple class used for Finite Element Meshing only.
    /// This class contains anchor points to define its TOP-FACE placement. TOP-FACE offset is stored in Y axis, as consistent with nodes and other objects.
    /// ReferencePoint is stored locally and shifted when LocalCS Origin changes.
    /// </summary>

    [Serializable]
    public class SimplePlate : ICloneable, IEquatable<SimplePlate>, IHasheable
    {
        // Class members
        public Int32 ID;
        /// <summary>
        /// All reference-typed members are created in the constructor; MaterialID is left as an
        /// empty GUID until it is assigned.
        /// </summary>
        public AliasedString Name;
        public Polygon OuterPolygon;
        public PlateAnchorPlane AnchorPlane;
        /// <summary>
        /// The offset is measured along local Y from AnchorPlane, following the convention in the
        /// class summary.
        /// </summary>
        public Double OffsetY;
        public Eccentricity Eccentricity;
        public CoordinateSystem LocalCS;
        public Vector3 ReferencePoint;
        /// <summary>
        /// Thickness defaults to 0, and nothing here rejects zero or negative values.
        /// </summary>
        public Double Thickness;
        public Guid MaterialID;
        public PartModifiers Modifiers;

        /// <summary>
        /// A simple plate-type structural model object defining finite element panels.
        /// </summary>
        public SimplePlate()
        {
            Name = new AliasedString();
            OuterPolygon = new Polygon();
            Eccentricity = new Eccentricity();
            LocalCS = new CoordinateSystem();
            ReferencePoint = new Vector3();
            Modifiers = new PartModifiers();
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            // The fields are copied one by one onto a freshly built instance; any new member must
            // also be added here.
            SimplePlate clone = new SimplePlate();
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            // The polygon is cloned deeply because Polygon is mutable.
            clone.OuterPolygon = (Polygon)this.OuterPolygon.Clone();
            clone.AnchorPlane = this.AnchorPlane;
            clone.OffsetY = this.OffsetY;
            clone.Eccentricity = (Eccentricity)this.Eccentricity.Clone();
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            clone.ReferencePoint = (Vector3)this.ReferencePoint.Clone();
            clone.Thickness = this.Thickness;
            clone.MaterialID = this.MaterialID;
            clone.Modifiers = (PartModifiers)this.Modifiers.Clone();
            return clone;
        }
        /// <summary>
        /// Compares this SimplePlate to another SimplePlate. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(SimplePlate other)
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
            // Check AnchorPlane
            if (this.AnchorPlane != other.AnchorPlane)
                return false;
            // Check OffsetY
            if (!InternalTools.CompareDouble(this.OffsetY, other.OffsetY, 1e-09))
                return false;
            // Check Eccentricity
            if (!this.Eccentricity.Equals(other.Eccentricity))
                return false;
            // Check LocalCS
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            // Check ReferencePoint
            if (!this.ReferencePoint.Equals(other.ReferencePoint))
                return false;
            // Check Thickness
            if (!InternalTools.CompareDouble(this.Thickness, other.Thickness, 1e-09))
                return false;
            // Check MaterialID
            if (this.MaterialID != other.MaterialID)
                return false;
            // Check Modifiers
            if (!this.Modifiers.Equals(other.Modifiers))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this SimplePlate to another SimplePlate. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is SimplePlate))
                return false;
            return this.Equals((SimplePlate)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The simple plate hash uses seed 149 and multiplier 66107 with wrapping unsigned
            // arithmetic; member order matters.
            UInt32 result = (UInt32)149;
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.OuterPolygon, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.AnchorPlane, Hashfunction.CRC32);
            // The doubles are hashed via their invariant "G" strings so the culture does not
            // change the result.
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.OffsetY.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Eccentricity, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.LocalCS, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.ReferencePoint, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Thickness.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.MaterialID, Hashfunction.CRC32);
            result = ((UInt32)66107) * result + (UInt32)ExternalTools.GetStaticHashCode(this.Modifiers, Hashfunction.CRC32);
            // The unchecked cast keeps the 32 bits, so the result may be negative.
            return (Int32)result;
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows mutable public fields, so the object must stay unchanged while it
            // is used as a key.
            return this.GetStaticHashCode();
        }
        private void Initialize()
        {
            this.AnchorPlane = PlateAnchorPlane.MidDepthPlane;
            this.OffsetY = 0;
            this.Thickness = 0;
        }
    }
}
