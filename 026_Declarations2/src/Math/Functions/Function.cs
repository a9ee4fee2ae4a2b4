using System;

namespace Declarations2.Math.Functions
{
    /// <summary>
    /// Abstract class representing a function Y:{R+U-inf,inf} -> R. 
    /// Provides methods for getting y-Values out of the defined function
    /// as well as the derivative of the function in X.
    /// </summary>
    [Serializable]
    public abstract class Function
    {
        public abstract double Y(double X);

        /// <summary>
        /// The inverse of the function Y.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        public abstract double X(double Y);

        /// <summary>
        /// Evaluates the exact first derivative of the given function (at point X).
        /// </summary>
        /// <param name="X">The abscissa at which to test the derivative.</param>
        /// <returns></returns>
        public abstract double dYdx(double X);
        /// <summary>
        /// Returns Y(X)/X. Near X = 0 the quotient is replaced by the slope, which is the limit of
        /// Y/X for a curve through the origin; for example, Y = 3x gives 3 there. Where a
        /// subclass's dYdx throws, this throws for |X| &lt; 1e-6.
        /// </summary>
        public double YdivX(double X)
        {
            if (System.Math.Abs(X) < 1e-6)
            {
                return dYdx(X);
            }
            else
            {
                return Y(X) / X;
            }
        }
        /// <summary>
        /// Used to specify a index for latter use, e.g. via a topological ordering.
        /// </summary>
        public abstract int Index { get; set; }

        /// <summary>
        /// Used to name a function for latter use, e.g. for html reports, or tex files.
        /// </summary>
        public abstract string Name { get; set; }

        /// <summary>
        /// Used to clone Function classe
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        /// <summary>
        /// Minimum abscissa of the defined interval. Depends on the given function.
        /// </summary>
        public abstract double Xmin { get; }

        /// <summary>
        /// Maximum abscissa of the defined interval. Depends on the given function.
        /// </summary>
        public abstract double Xmax { get; }
    }
}
