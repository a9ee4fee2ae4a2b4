/*
 * Wraps one of two interpolating functions built from a point list: a SplineCubic for CubicSpline
 * or a MultiLinear for LinearSpline. A constructor sets at most one of the two private fields, and
 * every evaluation, bound, data and clone member checks them in the order spline, then
 * multilinear. Interpolation is derived from which field is non-null rather than stored. IsoSpaced
 * or None therefore leave both fields null, and the object then answers with fixed defaults.
 */
using System;
using System.Collections.Generic;




using GalreTia.Math.LinAlg;

namespace Declarations2.Math.Functions
{
    [Serializable]
    public class CustomFunction : Function, ICloneable
    {
        #region Fields
        /// <summary>
        /// Only CubicSpline and LinearSpline create a backing function; Interpolation reports every
        /// other case as None, so IsoSpaced is never read back.
        /// </summary>
        public enum InterpolationType { LinearSpline = 0, CubicSpline = 1, IsoSpaced = 2, None = 3 };

        private SplineCubic _Spline;

        private MultiLinear _Multilinear;
        # endregion

        # region  members of Function
        # region  constructor
        public CustomFunction()
        { }
        
        /// <summary>
        /// The list goes straight to the backing constructor; SplineCubic clones each point and
        /// MultiLinear re-creates each one through AddDataPoint, so later edits to Data do not
        /// reach this function.
        /// </summary>
        public CustomFunction(List<Vector2> Data, InterpolationType Interpolation)
        {
            switch (Interpolation)
            {
                case (InterpolationType.CubicSpline):
                    this._Spline = new SplineCubic(Data);
                    break;
                case (InterpolationType.LinearSpline):
                    this._Multilinear = new MultiLinear(Data);
                    break;
            }
        }

        /// <summary>
        /// Each Vector2 is cloned into a new list first, then the same selection as in the list
        /// constructor applies.
        /// </summary>
        public CustomFunction(Vector2[] Data, InterpolationType Interpolation)
        {
            List<Vector2> help = new List<Vector2>(Data.Length);
            int i = 0;
            for (; i < Data.Length; i++)
            {
                help.Add((Vector2)Data[i].Clone());
            }
            switch (Interpolation)
            {
                case (InterpolationType.CubicSpline):
                    this._Spline = new SplineCubic(help);
                    break;
                case (InterpolationType.LinearSpline):
                    this._Multilinear = new MultiLinear(help);
                    break;
            }
        }
        # endregion

        # region Properties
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

        public override double Xmin
        {
            get
            {
                // Xmin and Xmax go through Interpolation, so with no backing function both return
                // 0.0.
                switch (this.Interpolation)
                {
                    case (InterpolationType.CubicSpline):
                        return _Spline.Xmin;
                    case (InterpolationType.LinearSpline):
                        return _Multilinear.Xmin;
                    default:
                        return 0.0;
                }
            }
        }

        public override double Xmax
        {
            get
            {
                switch (this.Interpolation)
                {
                    case (InterpolationType.CubicSpline):
                        return _Spline.Xmax;
                    case (InterpolationType.LinearSpline):
                        return _Multilinear.Xmax;
                    default:
                        return 0.0;
                }
            }
        }

        public override double Y(double X)
        {
            double result = 0.0;
            if (_Spline != null)
                result = _Spline.Y(X);
            else if (_Multilinear != null)
                result = _Multilinear.Y(X);
            return result;
        }

        public override double X(double Y)
        {
            // Without a backing function X returns NaN, whereas Y and dYdx return 0.0.
            double result = double.NaN;
            if (_Spline != null)
                result = _Spline.X(Y);
            else if (_Multilinear != null)
                result = _Multilinear.X(Y);
            return result;
        }

        public override double dYdx(double X)
        {
            double result = 0.0;
            if (_Spline != null)
                result = _Spline.dYdx(X);
            else if (_Multilinear != null)
                result = _Multilinear.dYdx(X);
            return result;
        }




        /// <summary>
        /// Empties the node list of whichever backing function exists; with neither set it does
        /// nothing.
        /// </summary>
        public void Clear()
        {
            if (this._Spline != null)
            {
                this._Spline.Nodes.Clear();
            }
            else if (this._Multilinear != null)
            {
                this._Multilinear.Nodes.Clear();
            }
        }

        /// <summary>
        /// Returns the backing function's own node list, not a copy, so changes to the returned
        /// list change the nodes this function holds; null when there is no backing function.
        /// </summary>
        public List<Vector2> DataPoints()
        {
            if (_Spline != null)
                return _Spline.Nodes;
            else if (_Multilinear != null)
                return _Multilinear.Nodes;
            else
                return null;
        }

        public InterpolationType Interpolation
        {
            get
            {
                if (_Spline != null)
                    return InterpolationType.CubicSpline;
                else if (_Multilinear != null)
                    return InterpolationType.LinearSpline;
                else
                    return InterpolationType.None;
            }
        }

        /// <summary>
        /// Builds a new CustomFunction from the current nodes with the matching interpolation,
        /// which copies them; Index and Name are not carried over, and null comes back when there
        /// is no backing function.
        /// </summary>
        public override object Clone()
        {
                if (_Spline != null)
                    return new CustomFunction(_Spline.Nodes, InterpolationType.CubicSpline);
                else if (_Multilinear != null)
                    return new CustomFunction(_Multilinear.Nodes, InterpolationType.LinearSpline);
                else
                    return null;
        }
        # endregion
        # endregion

    }
}
