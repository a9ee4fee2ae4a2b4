using System;
using GalreTia.Math.LinAlg;

namespace DiamondsLibrary.FEM.Elements.Info
{
    /// <summary>
    /// Class containing specific properties of a LineElement.
    /// </summary>
    [Serializable]
    public abstract class SpecialLine : ICloneable
    {
        /// <summary>The Line to which these specifications apply.</summary>
        public Line Line;

        /// <summary>
        /// Returns a new SpecialLine with the same specifications.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public abstract object Clone();

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecialLine"/> class.
        /// </summary>
        protected SpecialLine() { }
    }

    /// <summary>
    /// Class containing ON/OFF properties of a LineElement.
    /// </summary>
    [Serializable]
    public class LineOnOff : SpecialLine
    {
        private const double _STRESSLIMIT = 0.25;

        private const double _KMIN = 1e-5;
        private double _kref;
        private double _limit = 0;
        private double _lref;

        /// <summary>The active state of the line.</summary>
        public byte Active;

        /// <summary>
        /// The stiffness reference value of a line element.
        /// </summary>
        /// <value>The stiffness ref.</value>
        public double StiffnessRef
        {
            get { return this._kref; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineOnOff"/> class.
        /// </summary>
        /// <param name="l">The line parent of this class.</param>
        public LineOnOff(Line l)
        {
            Line = l;
            Initialize();
        }

        /// <summary>
        /// Computes the stiffness reference value and resets the line's state.
        /// </summary>
        public void Initialize()
        {
            // Without a material or section, 210000 and 300 are used instead.
            double E = (Line.Material != null) ? Line.Material.YoungModulus : 210000;
            double A = (Line.Section != null) ? Line.Section.A : 300;
            double L = Line.Length;
            // For example, E = 210000, A = 300 and L = 1000 give 210000*300/1000*1e-3 = 63. A zero
            // Length divides by zero.
            _kref = E * A / L * 1e-3;
            // The switching band scales with length but is never below 1e-7; for example, L = 1000
            // gives 1e-3.
            _lref = Math.Max(L * 1e-6, 1e-7);
            // The band starts at zero, so the first switch happens at the sign change of deform.
            // After that the band widens to _lref.
            _limit = 0;
            Active = (byte)CompressionState.On;
        }

        #region cloning

        /// <summary>
        /// Makes a copy of this object
        /// </summary>
        /// <returns>The cloned object, as object type.</returns>
        public override object Clone()
        {
            // The constructor recomputes _kref and _lref from the same Line; the copied fields
            // then overwrite the computed state.
            LineOnOff slnew = new LineOnOff(this.Line);
            slnew._kref = this._kref;
            slnew._limit = this._limit;
            slnew.Active = this.Active;
            return slnew;
        }
        #endregion

        /// <summary>
        /// Calculates the stiffness matrix, based on the On/Off state.
        /// </summary>
        public virtual DenseMatrix LocalStiffness(double deform)
        {
            // Only DOF 3 and DOF 9 (DOF 3 of the second node, at six per node) are coupled, with
            // the equal-and-opposite pattern of a single axial spring.
            DenseMatrix k = new DenseMatrix(12);
            // Stiffness can change Active, so this call updates the line's state as a side effect.
            double st = Stiffness(deform);
            k[3, 3] = st;
            k[3, 9] = -st;
            k[9, 3] = -st;
            k[9, 9] = st;
            return k;
        }

        /// <summary>
        /// Calculates the stiffness matrix when the element is fully on, disregarding its current state.
        /// </summary>
        /// <returns></returns>
        public DenseMatrix CompleteLocalStiffness()
        {
            DenseMatrix k = new DenseMatrix(12);
            k[3, 3] = _kref;
            k[3, 9] = -_kref;
            k[9, 3] = -_kref;
            k[9, 9] = _kref;
            return k;
        }

        /// <summary>
        /// Calculates the stiffness matrix when the element is in the semi-stiff state.
        /// </summary>
        /// <returns></returns>
        public DenseMatrix HalfLocalStiffness()
        {
            DenseMatrix k = new DenseMatrix(12);
            k[3, 3] = _kref / 2.0;
            k[3, 9] = -_kref / 2.0;
            k[9, 3] = -_kref / 2.0;
            k[9, 9] = _kref / 2.0;
            return k;
        }

        /// <summary>
        /// Calculates the stiffness matrix based on the current state. Does not evaluate the force.
        /// </summary>
        /// <returns></returns>
        public DenseMatrix LocalStiffness()
        {
            // Rebuilt on every read, so a caller can change the returned list without affecting
            // later reads.
            if (Active == (byte)CompressionState.On)
            {
                return CompleteLocalStiffness();
            }
            else if (Active == (byte)CompressionState.Over)
            {
                return HalfLocalStiffness();
            }
            else return new DenseMatrix(12);
        }

        /// <summary>Returns the current stiffness value of the Line, based on the line's value for deform.</summary>
        public double Stiffness(double deform)
        {
            // Switching uses a hysteresis band of ±_limit. Once a switch has occurred, deform must
            // cross past _lref on the other side to switch back, which damps toggling between
            // iterations.
            byte old = Active;
            if (Active == (byte)CompressionState.On)
            {
                if (deform > (-_limit)) Active = (byte)CompressionState.On;
                else Active = (byte)CompressionState.Off;
            }
            else if (Active == (byte)CompressionState.Off)
            {
                if (deform > _limit) Active = (byte)CompressionState.On;
                else Active = (byte)CompressionState.Off;
            }
            // Any state change widens the band from 0 to _lref, and it stays widened until
            // Initialize.
            if (old != Active)
            {
                _limit = _lref;
            }
            // Off returns _KMIN instead of zero, so the spring terms never become exactly zero.
            // The Over state is never entered here; it is only returned if it was already set.
            if (Active == (byte)CompressionState.On) return _kref;
            else if (Active == (byte)CompressionState.Over) return _kref / 2.0;
            else return _KMIN;
        }
    }

    /// <summary>
    /// Class containing compression element properties of a LineElement.
    /// </summary>
    [Serializable]
    public class CompressionElement : LineOnOff
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionElement"/> class.
        /// </summary>
        /// <param name="l">The line parent of this class.</param>
        public CompressionElement(Line l) : base(l) { }

        /// <summary>
        /// Makes a copy of this object
        /// </summary>
        /// <returns>The cloned object, as object type.</returns>
        public override object Clone()
        {
            // Only the Line is carried over. The new element starts from Initialize, not from this
            // element's state.
            CompressionElement slnew = new CompressionElement(this.Line);
            return slnew;
        }

        #region SpecialLine Members

        /// <summary>
        /// Calculates the stiffness matrix, only prentending deformation under compression.
        /// </summary>
        public override DenseMatrix LocalStiffness(double deform)
        {
            // Negating deform reverses the on/off test, so the element stays on under compression
            // and switches off under tension.
            return base.LocalStiffness(-deform);
        }
        #endregion
    }

    /// <summary>
    /// Class containing edge line properties of a LineElement.
    /// </summary>
    [Serializable]
    public class EdgeLine : SpecialLine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeLine"/> class.
        /// </summary>
        /// <param name="ln">The line parent of this class.</param>
        public EdgeLine(Line ln)
        {
            Line = ln;
        }

        ///<summary>
        /// Creates a bending stiffness matrix with a negligible stiffness value.
        ///</summary>
        ///<returns>
        ///12x12 <see cref="DenseMatrix"/>
        ///</returns>
        public DenseMatrix Stiffness()
        {
            // These are standard beam bending terms with EI taken as 1e-5. For example, L = 2
            // gives 12e-5/8 = 1.5e-5 on [0,0]. L must be nonzero.
            DenseMatrix Kmat = new DenseMatrix(12, 12);
            double L = Line.Length;
            double smallval = 1e-5;
            Kmat[0, 0] = 12.0 * smallval / (L * L * L);
            Kmat[0, 2] = 6.0 * smallval / (L * L);
            Kmat[2, 0] = Kmat[0, 2];
            Kmat[2, 2] = 4.0 * smallval / L;
            Kmat[4, 4] = Kmat[0, 0];
            Kmat[4, 5] = -Kmat[0, 2];
            Kmat[5, 4] = Kmat[4, 5];
            Kmat[5, 5] = Kmat[2, 2];
            Kmat[0, 6] = -Kmat[0, 0];
            Kmat[0, 8] = Kmat[0, 2];
            Kmat[2, 6] = -Kmat[0, 8];
            Kmat[2, 8] = 2.0 * smallval / L;
            Kmat[4, 10] = Kmat[0, 6];
            Kmat[4, 11] = Kmat[2, 6];
            Kmat[5, 10] = -Kmat[4, 11];
            Kmat[5, 11] = Kmat[2, 8];
            Kmat[6, 6] = Kmat[0, 0];
            Kmat[6, 8] = -Kmat[0, 2];
            Kmat[8, 6] = Kmat[6, 8];
            Kmat[8, 8] = Kmat[2, 2];
            Kmat[10, 10] = Kmat[4, 4];
            Kmat[10, 11] = -Kmat[4, 5];
            Kmat[11, 10] = Kmat[10, 11];
            Kmat[11, 11] = Kmat[5, 5];
            // Mirrors the upper-right 6x6 coupling block into the lower-left block so the matrix
            // is symmetric.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Kmat[6 + i, j] = Kmat[j, i + 6];
                }
            }
            return Kmat;
        }

        /// <summary>
        /// Makes a copy of this object
        /// </summary>
        /// <returns>The cloned object, as object type.</returns>
        public override object Clone()
        {
            EdgeLine slnew = new EdgeLine(this.Line);
            return slnew;
        }
    }
}
