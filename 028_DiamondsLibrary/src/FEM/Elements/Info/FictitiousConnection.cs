using System;
using GalreTia.Math.LinAlg;

namespace DiamondsLibrary.FEM.Elements.Info
{
    /// <summary>
    /// This special line can be added to normal lines, to simulate a connection in 3D, where the attributes of this class
    /// are the accompanying stiffness of that connection.
    /// </summary>
    [Serializable]
    public class FictitiousConnection : SpecialLine
    {
        #region inner classes: FictitiousConnectionDOF

        /// <summary>
        /// This class holds the infomration of a 'Degree Of Freedom' of a fictitious connection.
        /// </summary>
        [Serializable]
        public class FictitiousConnectionDOF : ICloneable
        {
            /// <summary>
            /// Stiffness used for this DOF, always within 1e-6 to 1e13 after an update; it starts
            /// at 1e13 (rigid).
            /// </summary>
            private double _act;
            /// <summary>
            /// Function defining the accompanying nonlinear stiffness of this DOF.
            /// </summary>
            public Declarations2.Math.Functions.MultiLinear MultLin;
            /// <summary>
            /// For stability reasons it is important to know if the nonlinear stiffness is infinte when the displacement
            /// is negative.
            /// </summary>
            public bool BlockedPositive;
            /// <summary>
            /// For stability reasons it is important to know if the nonlinear stiffness is infinte when the displacement
            /// is positive.
            /// </summary>
            public bool BlockedNegative;
            /// <summary>
            /// This is gives the actual value of the stiffness.
            /// </summary>
            public double Actual { get { return _act; } }

            /// <summary>
            /// Constructor
            /// </summary>
            public FictitiousConnectionDOF()
            {
                // A new DOF is blocked both ways, so it acts rigid until CheckIfBlocked or the
                // caller clears these flags.
                BlockedPositive = true;
                BlockedNegative = true;
                _act = 1e13;
            }

            /// <summary>
            /// Create duplicate of this class.
            /// </summary>
            /// <returns>Duplicate</returns>
            public object Clone()
            {
                // A deep copy: the curve is cloned, so adjusting the copy's MultLin never changes
                // this one.
                FictitiousConnectionDOF ret = new FictitiousConnectionDOF();
                ret._act = _act;
                if (MultLin != null)
                {
                    ret.MultLin = (Declarations2.Math.Functions.MultiLinear)MultLin.Clone();
                }
                ret.BlockedPositive = BlockedPositive;
                ret.BlockedNegative = BlockedNegative;
                return ret;
            }

            /// <summary>
            /// Change the given stiffness with the current value of this DOF.
            /// </summary>
            /// <param name="M">Stiffness matrix</param>
            /// <param name="index">The row index of this DOF.</param>
            public void ConstructStiffness(ref DenseMatrix M, int index)
            {
                // A stiffness still at its rigid start value is refreshed at zero displacement
                // first; one that UpdateActual has set from a displacement is kept. With either
                // block flag set, zero counts as blocked and gives 1e13; otherwise it comes from
                // the curve at zero, or 1e-6 with no curve.
                bool test; if (_act == 1e13) UpdateActual(0, out test);
                // A two-node spring: index is the DOF on the first node and 6 + index the same DOF
                // on the second, so index must be 0..5 in a 12x12 matrix.
                M[index, index] = _act;
                M[6 + index, 6 + index] = _act;
                // Off-diagonal terms are the negative of the diagonal, so equal displacements of
                // both nodes give no force.
                M[6 + index, index] = -_act;
                M[index, 6 + index] = -_act;
            }

            /// <summary>
            /// Update the actual stiffness of this DOF given the displacement.
            /// </summary>
            /// <param name="displa">Displacement</param>
            /// <param name="stabilityissue">Is set to true if the stiffness changes to much over a small step.</param>
            /// <param name="reference">Relative change in stiffness above which the change counts as too much.</param>
            /// <returns>true if the stiffness changed to much, otw false</returns>
            public bool UpdateActual(double displa, out bool stabilityissue, double reference = 0.1)
            {
                // Kept to compare old and new stiffness for both the stability flag and the return
                // value.
                double dold = this.Actual;
              
                stabilityissue = false;
                // Zero displacement counts as blocked on either side, so a spring blocked one way
                // stays rigid at rest.
                if ((BlockedPositive && displa >= 0) || (BlockedNegative && displa <= 0))
                {
                    _act = 1e13;
                }
                else if (MultLin != null)
                {
                    // Two candidate secants: one at the given displacement, and one at the X where
                    // the curve reaches the force the old stiffness gives (displa * dold). The
                    // candidate closer to the old stiffness is kept, which damps jumps between
                    // iterations.
                    double reference1 = MultLin.YdivX(displa);
                    double reference2 = reference1;

                    double displaTwice = MultLin.X(displa*dold);

                    // A comparison with double.NaN is always true, so this part only filters
                    // values of 1e16 or more. A NaN from X would pass on to YdivX.
                    if (displaTwice != double.NaN && Math.Abs(displaTwice) < 1e16)
                    {
                        reference2 = MultLin.YdivX(displaTwice);
                    }

                    
                    // On a tie the secant at the given displacement wins.
                    if (Math.Abs(reference1 - dold) <= Math.Abs(reference2 - dold))
                    {
                        // Clamped to 1e-6..1e13, so the ratios below never divide by zero and
                        // rigid DOFs never get stiffer than the blocked value.
                        _act = Math.Max(1e-6,Math.Min(reference1, 1e13));
                    }
                    else
                    {
                        _act = Math.Max(1e-6,Math.Min(reference2, 1e13));                        
                    }
                }
                else
                {
                    // With no curve and no block the DOF is almost free, but it keeps a small
                    // stiffness so the matrix stays nonsingular.
                    _act = 1e-6;
                }
                

                // Ratio of the larger to the smaller stiffness, always at least 1. Example: 1e13
                // dropping to 1e5 gives 1e8, which raises the flag.
                double fac1 = Math.Max(dold, this.Actual) / Math.Min(dold, this.Actual);
                stabilityissue = (fac1 > 10);

                // Relative change measured against the new value. Example: 100 to 80 gives 0.25,
                // above the default of 0.1.
                return (Math.Abs((this.Actual - dold) / this.Actual) > reference);
            }


            /// <summary>
            /// Check if this connection can handle both positive as negative displacements. In other words, check
            /// if BlockedPositive and BlockedNegative are set to true.
            /// </summary>
            public void CheckIfBlocked()
            {
                // A side stays blocked only if no data point lies on it, so a curve with points
                // only at X <= 0 blocks positive displacement. This needs MultLin to be non-null.
                bool NegativeOkay = true;
                bool PositiveOkay = true; 
                int max = MultLin.DataPointCount;
                for (int i = 0; i < max; i++)
                {
                    if (MultLin.GetDataPoint(i).X>0) 
                    { 
                        PositiveOkay = false;
                    }

                    if (MultLin.GetDataPoint(i).X < 0)
                    {
                        NegativeOkay = false;
                    }

                    // Once both sides have data there is nothing left to learn.
                    if ((PositiveOkay == false) && (NegativeOkay == false))
                    {
                        break;
                    }
                }
                // With an empty curve both flags stay true, so the DOF stays rigid.
                this.BlockedPositive = PositiveOkay;
                this.BlockedNegative = NegativeOkay;

            }
        }
        #endregion

        /// <summary>
        /// Stiffness in the axial direction (x in local axis system).
        /// </summary>
        public FictitiousConnectionDOF Kx;
        /// <summary>
        /// Stiffness adjustment in the weak direction (y in local axis system).
        /// </summary>
        public FictitiousConnectionDOF Ky;
        /// <summary>
        /// Stiffness adjustment in the strong direction (z in local axis system)
        /// </summary>
        public FictitiousConnectionDOF Kz;
        /// <summary>
        /// Stiffness adjustment in the axial (x in local axis system) rotation.
        /// </summary>
        public FictitiousConnectionDOF KRx;
        /// <summary>
        /// Stiffness adjustment in the weak direction (y in local axis system) rotation.
        /// </summary>
        public FictitiousConnectionDOF KRy;
        /// <summary>
        /// Stiffness adjustment in the strong direction (z in local axis system) rotation
        /// </summary>
        public FictitiousConnectionDOF KRz;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ln"></param>
        public FictitiousConnection(Line ln)
        {
            this.Line = ln;
            this.Kx = new FictitiousConnectionDOF();
            this.Ky = new FictitiousConnectionDOF();
            this.Kz = new FictitiousConnectionDOF();
            this.KRx = new FictitiousConnectionDOF();
            this.KRy = new FictitiousConnectionDOF();
            this.KRz = new FictitiousConnectionDOF();

        }

        /// <summary>
        /// Get the local stiffyness matrix.
        /// </summary>
        /// <returns>Local stiffness matrix</returns>
        public DenseMatrix Stiffness()
        {
            // The DOF order in the matrix does not follow the field order: Ky is at 0, KRx at 1,
            // KRz at 2, Kx at 3, Kz at 4 and KRy at 5. Each is mirrored at +6 for the second node.
            DenseMatrix ret = new DenseMatrix(12, 12);
            Kx.ConstructStiffness(ref ret, 0+3);
            Ky.ConstructStiffness(ref ret, 1-1);
            Kz.ConstructStiffness(ref ret, 2+2);
            KRx.ConstructStiffness(ref ret, 3-2);
            KRy.ConstructStiffness(ref ret, 4+1);
            KRz.ConstructStiffness(ref ret, 2);
            return ret;
        }

        /// <summary>
        /// Determines the stiffness.
        /// </summary>
        /// <param name="XVal">Current value of the displacement in the x direction</param>
        /// <param name="YVal">Current value of the displacement in the y direction</param>
        /// <param name="ZVal">Current value of the displacement in the z direction</param>
        /// <param name="PhiXVal">Current value of rotation around x axis (from local axis system === torsion)</param>
        /// <param name="PhiYVal">Current value of rotation around y axis (from local axis system === bending, weak axis)</param>
        /// <param name="PhiZVal">Current value of rotation around z axis (from local axis system === bending, strong axis)</param>
        /// <param name="stabilityissue">Set to true if there is a stability issue. If this is the case the result
        /// is returned to early, because in that case the result is unreliable any way.</param>
        public void DetermineStiffness(double XVal, double YVal, double ZVal, double PhiXVal, double PhiYVal, double PhiZVal,
            out bool stabilityissue)
        {
            // All six DOFs are updated even after one flags a problem. The flags are OR-ed
            // together and the change returns are discarded.
            stabilityissue = false;
            bool escapestabilityissue;
            Kx.UpdateActual(XVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;

            Ky.UpdateActual(YVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;

            Kz.UpdateActual(ZVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;

            KRx.UpdateActual(PhiXVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;

            KRy.UpdateActual(PhiYVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;

            KRz.UpdateActual(PhiZVal, out escapestabilityissue);
            stabilityissue |= escapestabilityissue;
            
        }


        /// <summary>
        /// Changes the actual treatment of a connection according to its behaviour being linear, 
        /// </summary>
        /// <param name="behav">Behaviour of the connection, either linear, or allow no plasticity.</param>
        /// <param name="plasticitylimit">A line has plasticity when its slope is more than plasticitylimit.</param>
        public void AdjustConnectionBehaviour(ConnectionBehaviour behav, double plasticitylimit=1e-4)
        {
            // Only the rotational curves are reduced. The translational curves are left as they
            // are in every mode.
            switch (behav)
            {
                case ConnectionBehaviour.Nonlinear:
                    return;
                case ConnectionBehaviour.Linear:
                    if (KRx.MultLin != null)
                    {
                        AdjustMultLin(ref KRx.MultLin, behav, plasticitylimit);
                        
                    }
                    if (KRy.MultLin != null)
                    {
                        AdjustMultLin(ref KRy.MultLin, behav, plasticitylimit);

                    }
                    if (KRz.MultLin != null)
                    {
                        AdjustMultLin(ref KRz.MultLin, behav, plasticitylimit);
                    }
                    break;
                case ConnectionBehaviour.AvoidPlasticityTruncated:
                case ConnectionBehaviour.AvoidPlasticity:
                    if (KRx.MultLin != null)
                    {
                        AdjustMultLin(ref KRx.MultLin, behav, plasticitylimit);

                    }
                    if (KRy.MultLin != null)
                    {
                        AdjustMultLin(ref KRy.MultLin, behav, plasticitylimit);

                    }
                    if (KRz.MultLin != null)
                    {
                        AdjustMultLin(ref KRz.MultLin, behav, plasticitylimit);
                    }
                    break;
            }
        }

        private void AdjustMultLin(ref Declarations2.Math.Functions.MultiLinear ml, ConnectionBehaviour behav, double limit)
        {
            int indexPos, indexNeg;
            Vector2 a;
            Vector2 b;
            bool pos;
            bool neg;

            // Linear mode keeps only the first point on each side and joins it through the origin,
            // so each side is one straight secant.
            switch (behav)
            {
                case ConnectionBehaviour.Linear:
                    pos = ml.FindFirstPositive(out b);
                    neg = ml.FindFirstNegative(out a);

                    if (pos && neg)
                    {
                        Vector2[] linearReplacement = new Vector2[3];
                        linearReplacement[0] = a;
                        linearReplacement[1] = new Vector2(0, 0);
                        linearReplacement[2] = b;
                        // The parameter is passed by ref, so the DOF field itself now points to
                        // the new curve.
                        ml = new Declarations2.Math.Functions.MultiLinear(linearReplacement);
                        return;
                    }

                    if (pos)
                    {
                        Vector2[] linearReplacement = new Vector2[2];
                        linearReplacement[0] = new Vector2(0, 0);
                        linearReplacement[1] = b;
                        ml = new Declarations2.Math.Functions.MultiLinear(linearReplacement);
                        return;
                    }

                    if (neg)
                    {
                        Vector2[] linearReplacement = new Vector2[2];
                        linearReplacement[0] = a;
                        linearReplacement[1] = new Vector2(0, 0);
                        ml = new Declarations2.Math.Functions.MultiLinear(linearReplacement);
                    }
                    return;
                case ConnectionBehaviour.AvoidPlasticity:
                case ConnectionBehaviour.AvoidPlasticityTruncated:
                    pos = ml.FindPlasticityPositive(out indexPos, out b, limit);
                    neg = ml.FindPlasticityNegative(out indexNeg, out a, limit);
                    break;
                default:
                    return;
            }

            if (pos && neg)
            {
                Vector2[] dataPointsReplacement=null;
                if (behav == ConnectionBehaviour.AvoidPlasticity)
                {
                    // Keeps the points from indexNeg to indexPos and adds one point at twice each
                    // boundary, so the curve goes on with the last elastic slope. Example: with
                    // indexNeg 1 and indexPos 3 there are 3 kept points plus 2 end points, 5 in
                    // all.
                    dataPointsReplacement = new Vector2[indexPos-indexNeg+3];
                    dataPointsReplacement[0] = 2 * a;
                    int i = 1;
                    for (int j = indexNeg; j <= indexPos; j++)
                    {
                        dataPointsReplacement[i] = ml.GetDataPoint(j);
                        i++;
                    }
                    dataPointsReplacement[indexPos - indexNeg + 2] = 2 * b;

                }
                else
                {
                    // The truncated form is a single line through the origin between the two
                    // plasticity boundary points.
                    dataPointsReplacement = new Vector2[3];
                    dataPointsReplacement[0] = (Vector2)a;
                    dataPointsReplacement[1] = new Vector2();
                    dataPointsReplacement[2] = (Vector2)b;

                }


                ml = new Declarations2.Math.Functions.MultiLinear(dataPointsReplacement);
                return;
            }

            if (pos)
            {
                Vector2[] dataPointsReplacement=null;
                
                if (behav == ConnectionBehaviour.AvoidPlasticity)
                {
                    // Keeps points 0 to indexPos and adds one at 2*b. This assumes the points
                    // start at index 0 on the side being kept.
                    dataPointsReplacement = new Vector2[indexPos+2];

                    for (int i = 0; i <= indexPos; i++)
                    {
                        dataPointsReplacement[i] = ml.GetDataPoint(i);
                    }
                    dataPointsReplacement[indexPos + 1] = 2 * b;
                }
                else
                {
                    dataPointsReplacement = new Vector2[2];
                    dataPointsReplacement[0] = new Vector2();
                    dataPointsReplacement[1] = (Vector2)b;
                }
                
                ml = new Declarations2.Math.Functions.MultiLinear(dataPointsReplacement);
                return;
            }

            if (neg)
            {
                Vector2[] dataPointsReplacement=null;
                if (behav == ConnectionBehaviour.AvoidPlasticity)
                {
                    // Keeps points from indexNeg to the end, with 2*a put in front, so the array
                    // length is count - indexNeg + 1.
                    dataPointsReplacement = new Vector2[ml.DataPointCount - indexNeg + 1];
                    dataPointsReplacement[0] = 2 * a;
                    int i = 1;
                    for (int j = indexNeg; j < ml.DataPointCount; j++)
                    {
                        dataPointsReplacement[i] = ml.GetDataPoint(j);
                        i++;
                    }
                }
                else
                {
                    dataPointsReplacement = new Vector2[2];
                    dataPointsReplacement[0] = (Vector2)a;
                    dataPointsReplacement[1] = new Vector2();

                }

                ml = new Declarations2.Math.Functions.MultiLinear(dataPointsReplacement);
                return;
            }
        }

        /// <summary>
        /// Create duplicate of this class.
        /// </summary>
        /// <returns>Duplicate</returns>
        public override object Clone()
        {
            // The DOFs the constructor creates are replaced by deep clones. The Line is shared,
            // not copied.
            FictitiousConnection ret = new FictitiousConnection(this.Line);
            ret.Kx = (FictitiousConnectionDOF)this.Kx.Clone();
            ret.Ky = (FictitiousConnectionDOF)this.Ky.Clone();
            ret.Kz = (FictitiousConnectionDOF)this.Kz.Clone();
            ret.KRx = (FictitiousConnectionDOF)this.KRx.Clone();
            ret.KRy = (FictitiousConnectionDOF)this.KRy.Clone();
            ret.KRz = (FictitiousConnectionDOF)this.KRz.Clone();
            return ret;
        } 
    }
}
