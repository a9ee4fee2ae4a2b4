/*
 * Stores y samples at evenly spaced x positions, starting at xo with step dx. Y interpolates
 * linearly between neighbouring samples and holds the first or last sample beyond the sampled
 * range. Derivative and inverse throw NotSupportedException. Tools, a static helper holding an
 * inverse hyperbolic tangent, sits alongside.
 */
using System;
using GalreTia.Math.LinAlg;

namespace Declarations2.Math.Functions
{
    public class IsoSpaced : Function
    {
        #region Properties of Function

        private int _Index;
        private string _Name;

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

        public override double Xmax
        {
            get { return xo + dx * _values.Length; }
        }

        public override double Xmin
        {
            get { return xo; }
        }
        #endregion

        /// <summary>
        /// For X = xo + 2.5·dx the index is 2 and the fraction 0.5, which gives the midpoint of
        /// samples 2 and 3; an empty array yields 0.
        /// </summary>
        public override double Y(double X)
        {
            if (_values.Length < 1)
                return 0;
            double tmp = X - _xo;
            // Truncation rounds toward zero, so positions less than one step left of xo give index
            // 0 and are extrapolated along the first step.
            int i = (int)System.Math.Truncate(tmp / _dx);
            if ((i >= 0) && (i < _values.Length-1))
            {
                return _values[i] + (_values[i + 1] - _values[i]) * (tmp / _dx - i);
            }
            else if (i < 0)
            {
                return _values[0];                
            }
            else if (i >= _values.Length - 1)
            {
                return _values[_values.Length - 1];
            }
            else
            {
                return _values[0];
            }
        }

        public override double dYdx(double X)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Array of y values 
        /// </summary>
        public double[] values
        {
            get { return _values; }
        }

        /// <summary>
        /// The distance between two independent variables.
        /// </summary>
        public double dx
        {
            get { return _dx; }
        }

        /// <summary>
        /// The x-value of the first element.
        /// </summary>
        public double xo
        {
            get { return _xo; }
        }
        
        private double[] _values;
        private double _dx;
        private double _xo;

        /// <summary>
        /// xo comes from the first point and dx from the gap between the first two; later points
        /// contribute only their Y. With fewer than two points dx stays 0.
        /// </summary>
        public IsoSpaced(Vector2[] values)
        {
            _values = new double[values.Length];
            for(int i = 0; i < values.Length; i++)
            {
                _values[i] = values[i].Y;
            }
            if (values.Length > 0)
            {
                _xo = values[0].X;
                if (values.Length > 1)
                    _dx = values[1].X - values[0].X;
            }
        }

        /// <summary>
        /// Keeps the given array itself, so later changes to it show through values and Y.
        /// </summary>
        public IsoSpaced(double[] values, double xo, double dx)
        {
            this._values = values;
            this._xo = xo;
            this._dx = dx;
        }

        public IsoSpaced(float[] values, double xo, double dx)
        {
            _values = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                _values[i] = values[i];
            }
            this._xo = xo;
            this._dx = dx;
        }

        public override object Clone()
        {
            // Copies the sample array, so the clone does not share it.
            return new IsoSpaced((double[])this.values.Clone(), this.xo, this.dx);
        }

        public override double X(double Y)
        {
            throw new NotSupportedException();
        }
        
    }

    /// <summary>
    /// Collection of additional functions related to the function classes.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Computes 0.5·ln((1 + val)/(1 − val)); val = 0 gives 0, and val = 1 gives positive
        /// infinity.
        /// </summary>
        public static double ATanh(double val)
        {
            return 0.5 * System.Math.Log((1 + val) / (1 - val));
        }
    }
}
