using System;

using Declarations=Declarations2;
using GalreTia.Math.LinAlg;
using DiamondsLibrary.Geometry;
using DiamondsLibrary.FEM.Soil;

namespace DiamondsLibrary.FEM.Elements.Info
{
    /// <summary>
    /// Contains the supporting information, supply a constant value for a particular direction,
    /// supply a stiffness or guided translational support.
    /// </summary>
    [Serializable]
    public class SupportCondition : ICloneable
    {
        /// <summary>
        /// For a constant value spring, enter the spring constant. 
        /// This is always positive.
        /// </summary>
        public double Actual;
        /// <summary>
        /// For a nonlinear support this value defines the stiffness.
        /// </summary>
        public Declarations.Math.Functions.MultiLinear MLFunction;
        /// <summary>
        /// If set to true, no displacement in this direction is allowed.
        /// </summary>
        public bool IsFixed;
        /// <summary>
        /// If set to true, positive displacements are not allowed.
        /// </summary>
        public bool PositiveFixed;
        /// <summary>
        /// If set to true, negative displacements are not allowed
        /// </summary>
        public bool NegativeFixed;
        /// <summary>
        /// counts the amount of supporttypes supply positive block.
        /// </summary>
        public int PositiveFixedCount;
        /// <summary>
        /// counts the amount of supporttypes supply negative block
        /// </summary>
        public int NegativeFixedCount;

        /// <summary>
        /// Create duplicate of this class.
        /// </summary>
        /// <returns>Duplicate</returns>
        public object Clone() 
        {
            SupportCondition ret = new SupportCondition();
            ret.Actual = Actual;
            if (MLFunction != null)
                ret.MLFunction = (Declarations.Math.Functions.MultiLinear)MLFunction.Clone();
            ret.IsFixed = IsFixed;
            ret.PositiveFixed = PositiveFixed;
            ret.NegativeFixed = NegativeFixed;
            ret.PositiveFixedCount = PositiveFixedCount;
            ret.NegativeFixedCount = NegativeFixedCount;
            return ret;
        }
        /// <summary>
        /// Determine a stiffness based on a given value (for a given Nesulation type).
        /// </summary>
        /// <param name="val">Displacement value in this direction</param>
        /// <param name="stabilityissue">Gets set to true if the stiffness is changes too much over
        /// a small step in displacement.</param>
        /// <returns>Returns true if there is a siginificant change in the spring or support type</returns>
        public bool DetermineStiffness(double val, out bool stabilityissue) 
        { 
            bool ret = false;
            // The dead band keeps a one-sided support from locking on numerical noise near zero
            // displacement.
            double sml = 1E-3;
            stabilityissue = false;

            //decide wether ground is fixed in either direction
            if (PositiveFixed && NegativeFixed)
            {
                // Blocked in both directions means fixed whatever the displacement, and the return
                // reports the switch once.
                if (!IsFixed)
                {
                    IsFixed = true;
                    ret = true;
                }
            }
            else if (!this.IsFixed && this.PositiveFixed && val > sml)
            {
                this.IsFixed = true;
                ret = true;
            }
            else if (!this.IsFixed && this.NegativeFixed && val < -sml)
            {
                this.IsFixed = true;
                ret = true;
            }
            else if (this.IsFixed && this.PositiveFixed && val < 0)
            {
                this.IsFixed = false;
                if (MLFunction!=null)
                    Actual = MLFunction.YdivX(val);
                
                ret = true;
            }
            else if (this.IsFixed && this.NegativeFixed && val > 0)
            {
                this.IsFixed = false;
                if (MLFunction!=null)
                    Actual = MLFunction.YdivX(val);
                ret = true;

            }
            else if (MLFunction!=null)
            {
                double old = this.Actual;
                // The floor of 1e-6 keeps the ratio below finite and the support from having zero
                // stiffness.
                double value = Math.Max(MLFunction.YdivX(val),1E-6);
                this.Actual = value;
                
                // This uses a tighter ratio (3) than the fictitious connections (10). A change
                // from 1e-6 to 1e-5 already sets the flag.
                stabilityissue = Math.Max(value, old) / Math.Min(value, old) > 3;
                // Relative change over 0.1%. Example: old 100 and new 99.8 gives about 0.002, so
                // true.
                ret = Math.Abs(old / this.Actual - 1.0) > 0.001;
            }

            return ret;
        }

        /// <summary>
        /// Get string displaying the content of this class.
        /// </summary>
        /// <returns>String containing the content of this class</returns>
        public override string ToString()
        {
            return "<Pos:" + this.PositiveFixed + ";" + this.PositiveFixedCount +
            "> <Neg:" + this.NegativeFixed + ";" + this.NegativeFixedCount +
            "> <HasFunction:" + (this.MLFunction != null) + ";" + this.Actual + ">";
        }
    }

    /// <summary>
    /// Contains supporting type for all directions.
    /// </summary>
    [Serializable]
    public class Support
    {
        /// <summary>
        /// 'Small value'
        /// </summary>
        public const double SMALL = 1e-6;
        /// <summary>
        /// 'Fixed value'
        /// </summary>
        public const double FIXED = 1e20;
        /// <summary>
        /// 'Value value'
        /// </summary>
        public const double VALUE = -1;

        /// <summary>
        /// Node to which this support is attached
        /// </summary>
        public Node Node;
        /// <summary>
        /// Translation support in global X direction
        /// </summary>
        public SupportCondition Tx;
        /// <summary>
        /// Translaction support in global Y direction
        /// </summary>
        public SupportCondition Ty;
        /// <summary>
        /// Translation support in global Z direction
        /// </summary>
        public SupportCondition Tz;
        /// <summary>
        /// Rotation support in global X direction
        /// </summary>
        public SupportCondition Rx;
        /// <summary>
        /// Rotation support in global Y direction
        /// </summary>
        public SupportCondition Ry;
        /// <summary>
        /// Rotation support in global Z direction
        /// </summary>
        public SupportCondition Rz;
        /// <summary>
        /// Soil support
        /// </summary>
        public SoilSupport SoilInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public Support(Node n, bool tx = false, bool ty = false, bool tz = false, bool rx = false, bool ry = false, bool rz = false)
        {
            // Each flag fixes its direction both ways at the start. Actual stays 0 until Update
            // sets a curve.
            this.Node = n;
            this.Tx = new SupportCondition();
            this.Tx.IsFixed = tx;
            this.Tx.PositiveFixed = tx;
            this.Tx.NegativeFixed = tx;
            this.Ty = new SupportCondition();
            this.Ty.IsFixed = ty;
            this.Ty.PositiveFixed = ty;
            this.Ty.NegativeFixed = ty;
            this.Tz = new SupportCondition();
            this.Tz.IsFixed = tz;
            this.Tz.PositiveFixed = tz;
            this.Tz.NegativeFixed = tz;
            this.Rx = new SupportCondition();
            this.Rx.IsFixed = rx;
            this.Rx.PositiveFixed = rx;
            this.Rx.NegativeFixed = rx;
            this.Ry = new SupportCondition();
            this.Ry.IsFixed = ry;
            this.Ry.PositiveFixed = ry;
            this.Ry.NegativeFixed = ry;
            this.Rz = new SupportCondition();
            this.Rz.IsFixed = rz;
            this.Rz.PositiveFixed = rz;
            this.Rz.NegativeFixed = rz;
            this.SoilInfo = null;
        }

        /// <summary>
        /// Given the index, return the member corresponding to that index.
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>SupportCondition</returns>
        public SupportCondition GetSupportByIndex(int index)
        {
            // The index order must match the DOF order used by Update and the solver: 0..2 are
            // translations, 3..5 rotations. Any other index gives null.
            switch (index)
            {
                case 0:
                    return this.Tx;
                case 1:
                    return this.Ty;
                case 2:
                    return this.Tz;
                case 3:
                    return this.Rx;
                case 4:
                    return this.Ry;
                case 5:
                    return this.Rz;
            }
            return null;
        }

        /// <summary>
        /// Returns true if this object returns information about a supported node.
        /// </summary>
        public bool Supported 
        {
            get
            {
                // Soil only counts when its current stiffness is above SMALL.
                bool soilSupport = (SoilInfo != null);
                if (soilSupport)
                {
                    soilSupport = (SoilInfo.Kact > SMALL);
                }
                return (soilSupport || Tx.Actual > SMALL || Ty.Actual > SMALL || Tz.Actual > SMALL || Rx.Actual > SMALL || Ry.Actual > SMALL || Rz.Actual > SMALL || this.Tx.IsFixed || this.Ty.IsFixed || this.Tz.IsFixed || this.Rx.IsFixed || this.Ry.IsFixed || this.Rz.IsFixed);
            }
        }

        /// <summary>
        /// Determine the stiffness values at node opposite of the current iteration value.
        /// </summary>
        /// <param name="XVal">Current value of the displacement in the x direction</param>
        /// <param name="YVal">Current value of the displacement in the y direction</param>
        /// <param name="ZVal">Current value of the displacement in the z direction</param>
        /// <param name="PhiXVal">Current value of rotation around x axis (from local axis system === torsion)</param>
        /// <param name="PhiYVal">Current value of rotation around y axis (from local axis system === bending, weak axis)</param>
        /// <param name="PhiZVal">Current value of rotation around z axis (from local axis system === bending, strong axis)</param>
        /// <param name="stabilityissue">Set to true if there is a stability issue. If this is the case the result
        /// is returned to early, because in that case the result is unreliable any way.</param>
        /// <returns>Returns true if there is a siginificant change in actual stiffness.</returns>
        public bool DetermineStiffness(double XVal, double YVal, double ZVal, double PhiXVal, double PhiYVal, 
            double PhiZVal, out bool stabilityissue)
        {
            bool ret = false;
            bool escapestabilityissue;
            // The first call writes the out parameter directly, and the later ones are OR-ed into
            // it. All six are always evaluated.
            ret = this.Tx.DetermineStiffness(XVal, out stabilityissue) ? true : ret;
            ret = this.Ty.DetermineStiffness(YVal, out escapestabilityissue) ? true : ret;
            stabilityissue |= escapestabilityissue;
            ret = this.Tz.DetermineStiffness(ZVal, out escapestabilityissue) ? true : ret;
            stabilityissue |= escapestabilityissue;
            ret = this.Rx.DetermineStiffness(PhiXVal, out escapestabilityissue) ? true : ret;
            stabilityissue |= escapestabilityissue;
            ret = this.Ry.DetermineStiffness(PhiYVal, out escapestabilityissue) ? true : ret;
            stabilityissue |= escapestabilityissue;
            ret = this.Rz.DetermineStiffness(PhiZVal, out escapestabilityissue) ? true : ret;
            stabilityissue |= escapestabilityissue;
            return ret;
        }

        /// <summary>
        /// Duplicate object
        /// </summary>
        /// <returns>Duplicate</returns>
        public object Clone()
        {
            // The constructor's conditions are overwritten by clones. The Node is shared.
            Support ret = new Support(this.Node, false, false, false, false, false, false);
            ret.Tx = (SupportCondition)this.Tx.Clone();
            ret.Ty = (SupportCondition)this.Ty.Clone();
            ret.Tz = (SupportCondition)this.Tz.Clone();
            ret.Rx = (SupportCondition)this.Rx.Clone();
            ret.Ry = (SupportCondition)this.Ry.Clone();
            ret.Rz = (SupportCondition)this.Rz.Clone();
            if (SoilInfo != null)
            {
                ret.SoilInfo = (SoilSupport)this.SoilInfo.Clone();
            }
            return ret;
        }

        /// <summary>
        /// Update the supportconditions given their count in a special direction.
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="gsc">Supportconditions</param>
        /// <param name="multiplicationfactor"></param>
        public void Update(int index, GeometrySupportCondition gsc, double multiplicationfactor = 1)
        {
            SupportCondition s = this.GetSupportByIndex(index);
            // Blocks only accumulate: an update can add a block but never remove one.
            s.PositiveFixed = s.PositiveFixed || gsc.PositiveFixed;
            s.NegativeFixed = s.NegativeFixed || gsc.NegativeFixed;
            // Blocked in either direction starts the support as fixed. DetermineStiffness then
            // releases it on the free side.
            s.IsFixed = s.PositiveFixed || s.NegativeFixed;

            if (gsc.PositiveFixed)
            {
                s.PositiveFixedCount++;
            }
            if (gsc.NegativeFixed)
            {
                s.NegativeFixedCount++;
            }
            if (gsc.MLFunction != null)
            {
                if (s.MLFunction != null)
                {
                    // Curves from several contributions are summed, each scaled by the factor.
                    s.MLFunction += gsc.MLFunction * multiplicationfactor;
                }
                else
                {
                    s.MLFunction = gsc.MLFunction * multiplicationfactor;
                }
                // The initial stiffness is the larger of the tangent slopes just left and right of
                // zero.
                s.Actual = Math.Max(s.MLFunction.dYdx(-1e-5), s.MLFunction.dYdx(1e-5));
            }
        }
    }
}
