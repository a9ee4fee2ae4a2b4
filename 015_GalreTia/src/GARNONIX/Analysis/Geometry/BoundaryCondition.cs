/*
 * Holds the settings of one boundary condition: how its values are read, the release mode, an
 * optional time-dependent function reference, a fixed flag and a linear spring stiffness. The
 * constructor sets defaults through Initialize. Clone copies all six fields into a fresh instance,
 * and Equals compares all six, with LinearSpring compared within a tolerance. GetStaticHashCode
 * mixes CRC32 hashes of each field taken from ExternalTools, while GetHashCode uses the framework
 * hashes of every field except LinearSpring.
 */
using System;
using System.Globalization;
namespace GalreTia.UBSM.Analysis.Geometry
{
    [Serializable()]
    public class BoundaryCondition : ICloneable, IEquatable<BoundaryCondition>, IHasheable
    {
        /// <summary>
        /// Determinates what the values in DeltaX, DeltaY, DeltaZ, RotX, RotY and RotZ mean.
        /// </summary>
        public BoundaryConditionType BoundaryConditionType;
        /// <summary>
        /// Modus of release for the DOFs.
        /// </summary>
        public ReleaseMode ReleaseMode;
        /// <summary>
        /// Yes = with a time-dependent function.
        /// </summary>
        public bool WithFunction;
        /// <summary>
        /// An ID of a time dependent function.
        /// </summary>
        public int FunctionID;
        /// <summary>
        /// Indicates whether this release node is fixed or not.
        /// </summary>
        public bool IsFixed;
        /// <summary>
        /// Elasstic spring
        /// </summary>
        public double LinearSpring;
        #region "Constructors and Type Builders"
        private void Initialize()
        {
            this.BoundaryConditionType = BoundaryConditionType.PointDisplacement;
            WithFunction = false;
            // FunctionID starts at int.MinValue while WithFunction is false. Equals and both
            // hashes still include it, so an instance that keeps this default differs from one
            // where it was set to 0.
            FunctionID = int.MinValue;
            IsFixed = false;
            LinearSpring = 0d;
            this.ReleaseMode = ReleaseMode.None;
        }
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public BoundaryCondition()
        {
            Initialize();
        }
        #endregion
        #region "ICloneable"
        public object Clone()
        {
            // Building through the constructor runs Initialize first, and every default is then
            // overwritten by the copied value.
            BoundaryCondition newInstance = new BoundaryCondition();
            newInstance.BoundaryConditionType = this.BoundaryConditionType;
            newInstance.ReleaseMode = this.ReleaseMode;
            newInstance.WithFunction = this.WithFunction;
            newInstance.FunctionID = this.FunctionID;
            newInstance.IsFixed = this.IsFixed;
            newInstance.LinearSpring = this.LinearSpring;
            return newInstance;
        }
        #endregion
        #region "IEquatable"
        public bool Equals(BoundaryCondition other)
        {
            // A null argument gives false; there is no reference-equality shortcut, so every field
            // is compared even for the same instance.
            if (other == null) { return false; }
            if ((this.BoundaryConditionType) != (other.BoundaryConditionType)) { return false; }
            if ((this.ReleaseMode) != (other.ReleaseMode)) { return false; }
            if ((this.WithFunction) != (other.WithFunction)) { return false; }
            if ((this.FunctionID) != (other.FunctionID)) { return false; }
            if ((this.IsFixed) != (other.IsFixed)) { return false; }
            // Unlike the other fields, LinearSpring goes through InternalTools.CompareDouble with
            // a tolerance of 1e-9 instead of an exact inequality.
            if (!InternalTools.CompareDouble(this.LinearSpring, other.LinearSpring, 1e-9)) { return false; }
            return true;
        }
        public override bool Equals(object other)
        {
            // The is test fails for null and for unrelated types, so both return false; a derived
            // instance passes and is compared only on these fields.
            if (!(other is BoundaryCondition)) { return false; }
            return Equals((BoundaryCondition)other);
        }
        #endregion
        #region "IHasheable"
        public int GetStaticHashCode()
        {
            unchecked
            {
                // Each step computes hash = 65269 * hash + fieldHash in unsigned arithmetic that
                // wraps at 2^32. The first multiply gives 65269 * 109 = 7114321 before the hash of
                // BoundaryConditionType is added, and swapping field lines changes the result.
                const uint prime = 65269;
                uint hash = 109;
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.BoundaryConditionType, Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.ReleaseMode, Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.WithFunction, Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.FunctionID, Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.IsFixed, Hashfunction.CRC32);
                // The double is hashed as its invariant "G" string, so the result does not depend
                // on the current culture's decimal separator.
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.LinearSpring.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            // LinearSpring is left out here because Equals compares it with a tolerance.
            unchecked
            {
                // Fields are folded in fixed order with multiplier 31. Overflow wraps inside
                // unchecked, so no exception is thrown.
                int hash = 109;
                hash = hash * 31 + this.BoundaryConditionType.GetHashCode();
                hash = hash * 31 + this.ReleaseMode.GetHashCode();
                hash = hash * 31 + this.WithFunction.GetHashCode();
                hash = hash * 31 + this.FunctionID.GetHashCode();
                hash = hash * 31 + this.IsFixed.GetHashCode();
                return hash;
            }
        }
        #endregion
    }
}
