/*
 * Gathers six boundary conditions for one plate edge, supports copying and equality, and computes
 * a hash over all six. The constructor creates each BoundaryCondition first and only then calls
 * Initialize, which sets their types. Mx, My and Mz get LineRotation, and Normal, InPlaneShear and
 * OutOfPlaneShear get LineDisplacement. Clone, Equals and GetStaticHashCode walk the six members
 * in the same order. GetHashCode forwards to GetStaticHashCode, so both give the same value.
 */
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using System;

namespace GalreTia.UBSM.Analysis.Geometry
{
    [Serializable]
    public class PlateEdgeConnectivity : ICloneable, IEquatable<PlateEdgeConnectivity>, IHasheable
    {
        public BoundaryCondition Normal;
        public BoundaryCondition InPlaneShear;
        public BoundaryCondition OutOfPlaneShear;
        public BoundaryCondition Mx;
        public BoundaryCondition My;
        public BoundaryCondition Mz;

        void Initialize()
        {
            // Needs all six members to exist already: if it ran before the constructor's
            // allocations, every assignment here would dereference null.
            Mx.BoundaryConditionType = BoundaryConditionType.LineRotation;
            My.BoundaryConditionType = BoundaryConditionType.LineRotation;
            Mz.BoundaryConditionType = BoundaryConditionType.LineRotation;
            Normal.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
            InPlaneShear.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
            OutOfPlaneShear.BoundaryConditionType = BoundaryConditionType.LineDisplacement;
        }

        /// <summary>
        /// Constructs a new instance of the PlateEdgeConnectivity class.
        /// Initializes all values to the default settings.
        /// </summary>
        public PlateEdgeConnectivity()
        {
            Normal = new BoundaryCondition();
            InPlaneShear = new BoundaryCondition();
            OutOfPlaneShear = new BoundaryCondition();
            Mx = new BoundaryCondition();
            My = new BoundaryCondition();
            Mz = new BoundaryCondition();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the PlateEdgeConnectivity class
        /// </summary>
        /// <returns>A copy of the current PlateEdgeConnectivity</returns>
        public object Clone()
        {
            // The fresh instance already carries the default types from Initialize, but every
            // field is then replaced by a clone of the source member, so the source's types and
            // settings are what the copy keeps.
            var p = new PlateEdgeConnectivity();
            p.Normal = (BoundaryCondition)this.Normal.Clone();
            p.InPlaneShear = (BoundaryCondition)this.InPlaneShear.Clone();
            p.OutOfPlaneShear = (BoundaryCondition)this.OutOfPlaneShear.Clone();
            p.Mx = (BoundaryCondition)this.Mx.Clone();
            p.My = (BoundaryCondition)this.My.Clone();
            p.Mz = (BoundaryCondition)this.Mz.Clone();
            return p;
        }

        public bool Equals(PlateEdgeConnectivity other)
        {
            // Null is unequal; members are checked in declaration order, and the first mismatch
            // returns false without checking the rest.
            if (other == null)
                return false;
            if (!Normal.Equals(other.Normal))
                return false;
            if (!InPlaneShear.Equals(other.InPlaneShear))
                return false;
            if (!OutOfPlaneShear.Equals(other.OutOfPlaneShear))
                return false;
            if (!Mx.Equals(other.Mx))
                return false;
            if (!My.Equals(other.My))
                return false;
            if (!Mz.Equals(other.Mz))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            // The is test also rejects null, so a null argument returns false here without
            // reaching the typed overload.
            if (!(other is PlateEdgeConnectivity))
                return false;
            return Equals((PlateEdgeConnectivity)other);
        }

        public int GetStaticHashCode()
        {
            // Seeds with 137 and mixes each member's CRC32-based static hash with the multiplier
            // 65929, in the same order Equals uses; changing the order of these lines changes the
            // resulting value for every instance.
            uint hash = 137;
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Normal, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(InPlaneShear, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(OutOfPlaneShear, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Mx, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(My, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Mz, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
