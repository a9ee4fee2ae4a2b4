/*
 * Represents a three-node line element: two end nodes plus Node12, with an ID, a rigid-link flag
 * and a local coordinate system. It supports copying, equality and a hash over all six fields. It
 * follows the same pattern as the two-node line but uses seed 59 and multiplier 65929 for the
 * hash. GetHashCode returns GetStaticHashCode.
 */
using GalreTia.UBSM.Math;
using System;

namespace GalreTia.UBSM.Analysis.Mesh
{
    [Serializable]
    public class Line3 : ICloneable, IEquatable<Line3>, IHasheable
    {
        public int ID;
        public bool IsRigidLink;
        public int Node1;
        public int Node2;
        /// <summary>
        /// Third node ID; it takes part in Clone, Equals and the hash just like the end nodes.
        /// </summary>
        public int Node12;
        public CoordinateSystem LocalCS;

        void Initialize()
        {
            IsRigidLink = false;
        }

        /// <summary>
        /// Constructs a new instance of the Line3 class.
        /// Initializes all values to the default settings.
        /// </summary>
        public Line3()
        {
            LocalCS = new CoordinateSystem();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the Line3 class
        /// </summary>
        /// <returns>A copy of the current Line3</returns>
        public object Clone()
        {
            // Copies all three node IDs and replaces LocalCS with a clone, so the copy has its own
            // coordinate system object.
            var l = new Line3();
            l.ID = this.ID;
            l.IsRigidLink = this.IsRigidLink;
            l.Node1 = this.Node1;
            l.Node2 = this.Node2;
            l.Node12 = this.Node12;
            l.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            return l;
        }

        public bool Equals(Line3 other)
        {
            if (other == null)
                return false;
            if (this.ID != other.ID)
                return false;
            if (this.IsRigidLink != other.IsRigidLink)
                return false;
            if (this.Node1 != other.Node1)
                return false;
            if (this.Node2 != other.Node2)
                return false;
            // Two lines with the same ends but a different Node12 are unequal.
            if (this.Node12 != other.Node12)
                return false;
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Line3))
                return false;
            return Equals((Line3)other);
        }

        public int GetStaticHashCode()
        {
            // Fields are mixed in declaration order starting from 59, so Node1 = 2, Node2 = 5
            // hashes differently from Node1 = 5, Node2 = 2.
            uint hash = 59;
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(IsRigidLink, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Node1, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Node2, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Node12, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
