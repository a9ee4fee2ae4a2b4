/*
 * Holds one mesh point's 3D location, its point-load setting and an optional support. Clone copies
 * the location, support and local coordinate system, while parent geometries and material stay
 * shared with the original.
 */
using GalreTia.Math;
using GalreTia.Math.LinAlg;
using DiamondsLibrary.FEM.Elements.Info;
using System;

namespace DiamondsLibrary.FEM.Elements
{
    [Serializable]
    public class Node : FiniteElement
    {
        public Vector3 Location;

        public PointLoadJumpInfo PointLoadInfo;

        //New object with support information
        public Support Support;

        #region Constructors
        /// <summary>
        /// Forwards the vector's components to the coordinate constructor, so both paths set ID,
        /// Location and PointLoadInfo the same way.
        /// </summary>
        public Node(int id, Vector3 loc)
            :this(id, loc.X, loc.Y, loc.Z)
        { 
        }

        public Node(int id, double x, double y, double z)
        {
            ID = id;
            Location = new Vector3(x, y, z);

            // New nodes start with PointLoadJumpInfo.No, and Support stays null until assigned.
            PointLoadInfo = PointLoadJumpInfo.No;
        }
        #endregion

        #region Methods

        public override string ToString()
        {
            return ID + " " + Location.ToString();
        }

        #endregion
        #region FiniteElement Members

        public override DenseMatrix LocalStiffness()
        {
            throw new NotImplementedException();
        }

        public override DenseMatrix LocalMass()
        {
            throw new NotImplementedException();
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            // The cloned location lets the copy's coordinates change without moving this node.
            Node nd = new Node(ID, (Vector3)Location.Clone());

            nd.PointLoadInfo = PointLoadInfo;

            //Support clone creation
            if (Support != null)
            {
                nd.Support = (Support)Support.Clone();
            }

            //Each geometry that is connected to this node 
            for (int i = 0; i < GeometryParents.Count; i++)
            {
                // Parent geometries are added by reference, so both nodes list the same geometry
                // objects.
                nd.GeometryParents.Add(GeometryParents[i]);
            }

            // Material is shared, not cloned, and LocalCS is cloned only when it is set.
            nd.Material = Material;
            if (LocalCS != null)
                nd.LocalCS = (Declarations2.Math.CoordinateSystem)LocalCS.Clone();

            return nd;
        }

        #endregion
    }
}
