using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace Declarations2.Math.Functions
{
    /// <summary>
    /// Piecewise curve in which Parts[k] covers Nodes[k] to Nodes[k+1]. Parts.Count is therefore
    /// Nodes.Count - 1, and Nodes must ascend in X.
    /// </summary>
    [Serializable]
    public abstract class Spline : Function
    {
        #region SplinePart Declaration
        /// <summary>
        /// Class defines an abstract spline part between
        /// two points. The user has to implement the polynomials.
        /// </summary>    
        [Serializable]
        public abstract class SplinePart
        {
            /// <summary>
            /// Evaluates the interpolation polynome at x
            /// </summary>
            /// <param name="x"></param>
            /// <returns></returns>
            public abstract double Value(double x);
            /// <summary>
            /// Evaluates the interpolation polynome's first derivative at x
            /// </summary>
            /// <param name="x"></param>
            /// <returns></returns>
            public abstract double FrstDerivative(double x);
            /// <summary>
            /// Evaluates the interpolation polynome's second derivative at x
            /// </summary>
            /// <param name="x"></param>
            /// <returns></returns>
            public abstract double ScndDerivative(double x);
        }
        # endregion

        #region Protected 
        /// <summary>
        /// Public and mutable. After Nodes changes, Recalculate must run before Parts matches it
        /// again.
        /// </summary>
        public List<Vector2> Nodes;


        public List<SplinePart> Parts;

        public override double Y(double x)
        {            
            bool found = false;
            int k = 0;
            // Picks the first part whose right node has X >= x. An x below the first node uses the
            // first part and an x past the last uses the last part, so outside values extrapolate
            // the end polynomials. Needs at least one part.
            while (!found && k < Parts.Count - 1)
            {
                if (x <= Nodes[k + 1].X)
                    found = true;
                else
                    k++;
            }            
            return Parts[k].Value(x);
        }

        public override double X(double Y)
        {
            throw new NotSupportedException();
        }

        public override double dYdx(double X)
        {
            bool found = false;
            int k = 0;
            // Uses the same part selection as Y, so the slope matches the value's polynomial.
            while (!found && k < Parts.Count - 1)
            {
                if (X <= Nodes[k + 1].X)
                    found = true;
                else
                    k++;
            }
            return Parts[k].FrstDerivative(X);
        }

        public override object Clone()
        {
            throw new NotSupportedException();
        }
        #endregion
    }


    # region Childs Virtual Class!

    [Serializable]
    public class SplineCubic : Spline
    {
        #region Functions

        private int _Index;
        private string _Name;

        /// <summary>
        /// Nodes are cloned but not sorted. The input must already ascend with distinct X, since
        /// each spacing h is a divisor.
        /// </summary>
        public SplineCubic(List<Vector2> ioNodes)
        {
            Nodes = new List<Vector2>();
            Parts = new List<SplinePart>();
            for (int i = 0; i<ioNodes.Count; i++)
            {
                Nodes.Add((Vector2)ioNodes[i].Clone());
            }
            this.Recalculate();
        }

        /// <summary>
        /// Recalculates the interpolation polynomes. Needed to be called
        /// after every addition of a node/direct input of a node.
        /// Be careful with exceptions (matrix is close to singular) in cases
        /// when two nodes are put two close together.
        /// </summary>
        public void Recalculate()
        {
            // fill lists of x differences and y differences
            Parts.Clear();
            // An empty node list makes this length -1, and the allocation throws
            // OverflowException.
            double[] h = new double[Nodes.Count - 1];
            double[] delta = new double[Nodes.Count - 1];
            for (int i = 0; i < h.Length; i++)
            {
                h[i] = Nodes[i + 1].X - Nodes[i].X;
                delta[i] = Nodes[i + 1].Y - Nodes[i].Y;
            }
            
            double[] M = new double[Nodes.Count];
            // Zero second derivatives at both ends (a natural spline) leave only the Nodes.Count -
            // 2 interior values unknown.
            M[0] = 0.0;
            M[M.Length - 1] = 0.0;

            // fill tri diag matrix
            MatrixTriDiag A = new MatrixTriDiag(Nodes.Count - 2);
            // Row i links M[i], M[i+1] and M[i+2]. The off-diagonals hold the neighbouring
            // spacings and the diagonal holds twice their sum. The first and last rows drop the
            // terms that belong to the fixed end values.
            for (int i = 0; i < h.Length - 1; i++)
            {
                if (i > 0)
                {
                    A[i,i-1] = h[i];
                }
                A[i,i] = 2.0 * (h[i] + h[i + 1]);
                if (i < h.Length - 2)
                {
                    A[i,i+1] = h[i + 1];
                }
            };

            // fill right side: six times the change of slope at each interior node
            
            Vector b = new Vector(M.Length-2);
            for (int i = 0; i < b.Rows; i++ )
            {
                b[i] = (6.0 * (delta[i + 1] / h[i + 1] - delta[i] / h[i]));
            }
            
            //solve => get second derivatives of interpolation polynomes
            Vector solution = A.Solve(b);
            // Solution entry i - 1 becomes M[i], skipping the fixed ends.
            for (int i = 1; i < M.Length - 1; i++)
            {
                M[i] = solution[i - 1];
            }


            // calculate the coefficients of the interpolation polynome
            for (int k = 0; k < Nodes.Count - 1; k++)
            {
                // Each part is M[k](x_{k+1} - x)^3/(6h) + M[k+1](x - x_k)^3/(6h) + a3(x - x_k) +
                // a4(x_{k+1} - x). This is expanded into A x^3 + B x^2 + C x + D for
                // SplineCubicPart.
                double a1 = M[k + 1] / (6.0 * h[k]);
                double a2 = M[k] / (6.0 * h[k]);
                double a3 = Nodes[k + 1].Y / h[k] - M[k + 1] * h[k] / 6.0;
                double a4 = Nodes[k].Y / h[k] - M[k] * h[k] / 6.0;
                Parts.Add(new SplineCubicPart(a1 - a2,
                    3 * a2 * Nodes[k + 1].X - 3 * a1 * Nodes[k].X,
                    3 * Nodes[k].X * Nodes[k].X * a1 - 3 * a2 * Nodes[k + 1].X * Nodes[k + 1].X + a3 - a4,
                    -a1 * (Nodes[k].X * Nodes[k].X * Nodes[k].X) + a2 * (Nodes[k + 1].X * Nodes[k + 1].X * Nodes[k + 1].X) - a3 * Nodes[k].X + a4 * Nodes[k + 1].X));
            };

        }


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
                if (Nodes.Count > 0)
                    return Nodes[0].X;
                else
                    return 0.0;
            }
        }

        public override double Xmax
        {
            get
            {
                if (Nodes.Count > 0)
                    return Nodes[Nodes.Count - 1].X;
                else
                    return 0.0;
            }
        }
        # endregion

        [Serializable]
        public class SplineCubicPart : Spline.SplinePart
        {
            private double A, B, C, D;
            public SplineCubicPart(double a, double b, double c, double d)
            {
                A = a;
                B = b;
                C = c;
                D = d;
            }

            /// <summary>
            /// The coefficients are in absolute x, not relative to the segment start.
            /// </summary>
            public override double Value(double x)
            {
                return A * (x*x*x) + B * (x*x) + C * x + D;
            }

            public override double FrstDerivative(double x)
            {
                return 3.0 * A * (x*x) + 2 * B * x + C;
            }

            public override double ScndDerivative(double x)
            {
                return 6.0 * A * x + 2 * B;
            }
        }
    }
    # endregion
}
