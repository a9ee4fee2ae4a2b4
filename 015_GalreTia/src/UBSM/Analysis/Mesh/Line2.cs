/*
 * Represents a two-node line element with an ID, a rigid-link flag, two node IDs and a local
 * coordinate system. It supports copying, equality and a hash over all five fields. The
 * constructor creates LocalCS and then sets IsRigidLink to false. GetHashCode forwards to
 * GetStaticHashCode.
 */
using GalreTia.UBSM.Math;
using System;

namespace GalreTia.UBSM.Analysis.Mesh
{
    [Serializable]
    public class Line2 : ICloneable, IEquatable<Line2>, IHasheable
    {
        public int ID;
        public bool IsRigidLink;
        /// <summary>
        /// Node1 and Node2 are compared and hashed by position, so a line from node 3 to node 7 is
        /// not equal to one from 7 to 3.
        /// </summary>
        public int Node1;
        public int Node2;
        public CoordinateSystem LocalCS;

        void Initialize()
        {
            IsRigidLink = false;
        }

        /// <summary>
        /// Constructs a new instance of the Line2 class.
        /// Initializes all values to the default settings.
        /// </summary>
        public Line2()
        {
            // LocalCS must be allocated here, because Clone and Equals call methods on it without
            // a null check.
            LocalCS = new CoordinateSystem();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the Line2 class
        /// </summary>
        /// <returns>A copy of the current Line2</returns>
        public object Clone()
        {
            var l = new Line2();
            l.ID = this.ID;
            l.IsRigidLink = this.IsRigidLink;
            l.Node1 = this.Node1;
            l.Node2 = this.Node2;
            l.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            return l;
        }

        public bool Equals(Line2 other)
        {
            if (other == null)
                return false;
            if (this.ID != other.ID)
                return false;
            if (this.IsRigidLink != other.IsRigidLink)
                return false;
            // Comparison is positional: Node1 is matched only against Node1 and Node2 only against
            // Node2.
            if (this.Node1 != other.Node1)
                return false;
            if (this.Node2 != other.Node2)
                return false;
            if (!this.LocalCS.Equals(other.LocalCS))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Line2))
                return false;
            return Equals((Line2)other);
        }

        public int GetStaticHashCode()
        {
            // Seed 53 and multiplier 65731 mix the five fields in declaration order, so the node
            // order affects the result.
            uint hash = 53;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(IsRigidLink, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(Node1, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(Node2, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
