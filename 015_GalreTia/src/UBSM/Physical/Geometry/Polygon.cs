using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// A polygon definition. Contrary to most other class types in this library, this class is fully mutable.
    /// </summary>

    // Class documentation
    /// <summary>
    /// A polygon definition. Contrary to most other class types in this library, this class is fully mutable.
    /// </summary>

    [Serializable]
    public class Polygon : ICloneable, IEquatable<Polygon>, IHasheable
    {
        // Class members
        public Boolean IsCircle;
        /// <summary>
        /// CircleCentre and CircleDiameter are compared and hashed even when IsCircle is false, so
        /// stale circle data makes two otherwise identical polygons unequal.
        /// </summary>
        public Vector2 CircleCentre;
        public Double CircleDiameter;
        public List<PolygonVertex> Vertices;

        public Polygon()
        {
            CircleCentre = new Vector2();
            Vertices = new List<PolygonVertex>();
            Initialize();
        }
        /// <summary>
        /// Creates a new deep copy of selected object.
        /// </summary>
        public object Clone()
        {
            // The new polygon starts as a non-circle with diameter 0 and an empty vertex list, and
            // every member is then overwritten.
            Polygon clone = new Polygon();
            clone.IsCircle = this.IsCircle;
            clone.CircleCentre = (Vector2)this.CircleCentre.Clone();
            clone.CircleDiameter = this.CircleDiameter;
            // CloneList copies the vertex list, so the class's own mutability does not leak
            // between copies.
            clone.Vertices = this.Vertices.CloneList<PolygonVertex>();
            return clone;
        }
        /// <summary>
        /// Compares this Polygon to another Polygon. Returns True only if every single property is equal.
        /// </summary>
        public bool Equals(Polygon other)
        {
            // Check if the other object is null
            if (other == null)
                return false;
            // Check IsCircle
            if (this.IsCircle != other.IsCircle)
                return false;
            // Check CircleCentre
            if (!this.CircleCentre.Equals(other.CircleCentre))
                return false;
            // Check CircleDiameter
            if (!InternalTools.CompareDouble(this.CircleDiameter, other.CircleDiameter, 1e-09))
                return false;
            // Check Vertices
            if (!this.Vertices.AreEqual<PolygonVertex>(other.Vertices, true))
                return false;
            return true;
        }
        /// <summary>
        /// Compares this Polygon to another Polygon. Returns True only if every single property is equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is Polygon))
                return false;
            return this.Equals((Polygon)other);
        }
        /// <summary>
        /// Calculates a unique hashcode for this object based on all properties.
        /// </summary>
        public int GetStaticHashCode()
        {
            // The diameter is hashed as its invariant "G" string, so the hash does not depend on
            // the thread culture. Equals, however, allows a 1e-09 tolerance, so values within that
            // tolerance compare equal but can hash differently.
            UInt32 result = (UInt32)127;
            result = ((UInt32)65447) * result + (UInt32)ExternalTools.GetStaticHashCode(this.IsCircle, Hashfunction.CRC32);
            result = ((UInt32)65447) * result + (UInt32)ExternalTools.GetStaticHashCode(this.CircleCentre, Hashfunction.CRC32);
            result = ((UInt32)65447) * result + (UInt32)ExternalTools.GetStaticHashCode(this.CircleDiameter.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            // The vertices fold in order starting at 47, so a polygon started at another vertex
            // gives a different hash even if the outline is the same; an empty or null list adds
            // 47.
            UInt32 tmpCornersHash = 47;
            if (Vertices != null)
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                    tmpCornersHash = (UInt32)66359 * tmpCornersHash + (UInt32)ExternalTools.GetStaticHashCode(this.Vertices[i], Hashfunction.CRC32);
            }
            result = ((UInt32)65447) * result + tmpCornersHash;
            // The cast keeps the wrapped 32 bits as they are, so the result may be negative.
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
            this.IsCircle = false;
            this.CircleDiameter = 0;
        }
    }
}
