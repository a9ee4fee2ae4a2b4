/*
 * Represents a horizontal line y = value over a stored interval: Y always returns the constant,
 * the derivative is always zero, and Clone copies the value together with both interval bounds.
 */
using System;

namespace Declarations2.Math.Functions
{
    public class ConstantFunction : Function
    {
        private double _value;
        private double _Xmin;
        private double _Xmax;

        # region  General Outline of constant line
        # region  Constructor
        /// <summary>
        /// With the default arguments the interval spans the whole double range, so Xmin and Xmax
        /// report double.MinValue and double.MaxValue.
        /// </summary>
        public ConstantFunction(double value, double Xmin = double.MinValue, double Xmax = double.MaxValue)
        {
            _value = value;
            this._Xmin = Xmin;
            this._Xmax = Xmax;
        }
        # endregion

        public override double Y(double X)
        {
            return _value;
        }

        public override double X(double Y)
        {
            return 0.0;
        }

        public override double dYdx(double X)
        {
            return 0.0;
        }

        public override int Index { get; set; }

        public override string Name { get; set; }

        public override object Clone()
        {
            return new ConstantFunction(_value, _Xmin, _Xmax);
        }
        # endregion

        public override double Xmin
        {
            get { return _Xmin; }
        }

        public override double Xmax
        {
            get { return _Xmax; }
        }
    }
}
