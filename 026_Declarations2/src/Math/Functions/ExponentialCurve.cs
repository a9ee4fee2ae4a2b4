/*
 * Models y = A + B·e^(C·x) on the whole real line, with a closed-form derivative and inverse; the
 * three coefficients are public fields and can change after construction.
 */
using System;

namespace Declarations2.Math.Functions
{
    [Serializable]
    public class ExponentialCurve : Function, ICloneable
    {
        private int _Index;
        private string _Name;
        public double A;
        public double B;
        public double C;

        public override int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        public override string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public override double Xmin
        {
            get { return double.NegativeInfinity; }
        }

        public override double Xmax
        {
            get { return double.PositiveInfinity; }
        }

        # region  General functions
        public ExponentialCurve(double a, double b, double c)
        {
            this.A = a;
            this.B = b;
            this.C = c;
        }
        # endregion

        public override double Y(double x)
        {
            return A + B * System.Math.Exp(C * x);
        }

        /// <summary>
        /// The inverse ln((Y − A)/B)/C exists only when (Y − A)/B is positive and C is non-zero;
        /// otherwise NaN is returned. Example: A = 1, B = 2, C = 0.5, Y = 1 + 2e gives ln(e)/0.5 =
        /// 2.
        /// </summary>
        public override double X(double Y)
        {
            double _x = double.NaN;
            if ((this.B > 0.0 && Y > this.A) ||
                (this.B < 0.0 && Y < this.A))
            {
                if (this.C != 0.0)
                {
                    _x = System.Math.Log((Y - this.A) / this.B) / this.C;
                }
            }
            return _x;
        }

        /// <summary>
        /// Derivative of the exponential term, B·C·e^(C·x); the constant A drops out.
        /// </summary>
        public override double dYdx(double x)
        {
            return B * C * System.Math.Exp(C * x);
        }

        public override object Clone()
        {
            return new ExponentialCurve(A, B, C);
        }
    }

}
