/*
 * Describes plate geometry as data. PlateEdge ties an edge to the ID of its start point and a
 * connectivity object. Polygon is an ordered list of integer vertex indices into a section's
 * vertices. Both classes share the clone, equality and hash pattern: Clone copies field by field,
 * Equals compares the same fields that GetStaticHashCode folds, and GetHashCode returns
 * GetStaticHashCode.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Geometry
{
    using Constants = GalreTia.UBSM.Version;

    /// <summary>
    /// Edge description of a plate
    /// </summary>
    [System.Serializable]
    public class PlateEdge : ICloneable, IEquatable<PlateEdge>, IHasheable
    {
        /// <summary>
        /// The ID of the point of the plate where this edge starts
        /// </summary>
        public int BeginPointID;
        /// <summary>
        /// The connectivity of the edge to adjacent plates
        /// </summary>
        public PlateEdgeConnectivity Connectivity;

        /// <summary>
        /// Creating Connectivity here matters because Clone and Equals call methods on it directly.
        /// A null Connectivity would make both throw NullReferenceException.
        /// </summary>
        public PlateEdge()
        {
            Connectivity = new PlateEdgeConnectivity();
        }

        #region ICloneable Members

        /// <summary>
        /// The connectivity is copied through its own Clone and cast back, rather than being
        /// assigned by reference.
        /// </summary>
        public object Clone()
        {
            PlateEdge newItem = new PlateEdge();
            newItem.BeginPointID = this.BeginPointID;
            newItem.Connectivity = (PlateEdgeConnectivity)this.Connectivity.Clone();
            return newItem;
        }

        #endregion

        #region IEquatable<PlateEdge> Members

        /// <summary>
        /// BeginPointID is compared first. Connectivity equality is then whatever
        /// PlateEdgeConnectivity.Equals decides.
        /// </summary>
        public bool Equals(PlateEdge other)
        {
            if (other == null) return false;
            if (this.BeginPointID != other.BeginPointID) return false;
            if (!this.Connectivity.Equals(other.Connectivity)) return false;
            return true;
        }

        #endregion

        #region Override equals and hash members
        public override bool Equals(object other)
        {
            if (!(other is PlateEdge)) return false;
            return Equals((PlateEdge)other);
        }
        /// <summary>
        /// Seed 139 and multiplier 66107, folding BeginPointID and then the connectivity, in the
        /// order Equals checks them.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 139;
                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.BeginPointID);
                hash = hash * 66107 + (uint)ExternalTools.GetStaticHashCode(this.Connectivity);
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }

    /// <summary>
    /// A polygon can be used to describe a zone (in combination with a Section2D) or to describe a plate (in combination with the PlateEdge class).
    /// </summary>
    [System.Serializable]
    public class Polygon : ICloneable, IEquatable<Polygon>, IHasheable
    {
        /// <summary>
        /// A list of indices of vertices of the section.
        /// </summary>
        public List<int> Vertices;

        public Polygon()
        {
            Vertices = new List<int>();
        }



        #region ICloneable Members

        /// <summary>
        /// The integer index list is replaced with the list returned by InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            Polygon newItem = new Polygon();
            newItem.Vertices = InternalTools.CloneList(this.Vertices);
            return newItem;
        }

        #endregion

        #region IEquatable<Polygon> Members

        /// <summary>
        /// Two polygons are equal when their index lists are equal according to
        /// InternalTools.AreEqual.
        /// </summary>
        public bool Equals(Polygon other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqual(this.Vertices, other.Vertices, true)) return false;
            return true;
        }

        #endregion

        #region Override Equals and hash member
        public override bool Equals(object other)
        {
            if (!(other is Polygon)) return false;
            return Equals((Polygon)other);
        }
        /// <summary>
        /// Indices are chained in order (seed 47, multiplier 66359), so the indices 0, 1, 2 and 2,
        /// 1, 0 hash differently. A null or an empty list both give 157 * 65447 + 47 = 10275226.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 157;
                uint verticesHash = 47;
                if(this.Vertices != null)
                {
                    for (int i = 0; i < this.Vertices.Count; i++)
                        verticesHash = verticesHash * 66359 + (uint)ExternalTools.GetStaticHashCode(this.Vertices[i]);
                }
                hash = hash * 65447 + verticesHash;
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }
}
