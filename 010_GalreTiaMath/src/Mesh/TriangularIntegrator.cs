/*
 * Sets up point rules for integrating numerically over a triangle in local coordinates r and s,
 * whose corners are (0,0), (1,0) and (0,1) as the shape functions below show. Each load method
 * clears GaussPoints and fills it with points that carry coordinates and a weight. It then
 * evaluates the three linear shape functions and their r and s derivatives at each point. A caller
 * can then sum weight times integrand over the list.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Math.Mesh {
    public class TriangularIntegrator {
        /// <summary>
        /// Each load call clears this list first, so it holds only the most recently loaded rule,
        /// never two rules mixed.
        /// </summary>
        public List<GaussPoint> GaussPoints = new List<GaussPoint>();
        /// <summary>
        /// Fills seven points: three share one weight, three share another, and the last sits at
        /// the centroid (1/3, 1/3). Before halving, the weights add to 0.9999999999999.
        /// </summary>
        public void Load7Points() {
            GaussPoints.Clear();
            for (int i = 0; i < 7; i++) {
                GaussPoint p = new GaussPoint(3);
                switch (i) {
                    case 0:
                        p.r = 0.1012865073235;
                        p.s = 0.1012865073235;
                        p.W = 0.1259391805448;
                        break;
                    case 1:
                        p.r = 0.7974269853531;
                        p.s = 0.1012865073235;
                        p.W = 0.1259391805448;
                        break;
                    case 2:
                        p.r = 0.1012865073235;
                        p.s = 0.7974269853531;
                        p.W = 0.1259391805448;
                        break;
                    case 3:
                        p.r = 0.4701420641051;
                        p.s = 0.0597158717898;
                        p.W = 0.1323941527885;
                        break;
                    case 4:
                        p.r = 0.4701420641051;
                        p.s = 0.4701420641051;
                        p.W = 0.1323941527885;
                        break;
                    case 5:
                        p.r = 0.0597158717898;
                        p.s = 0.4701420641051;
                        p.W = 0.1323941527885;
                        break;
                    case 6:
                        p.r = 0.3333333333333;
                        p.s = 0.3333333333333;
                        p.W = 0.225;
                        break;
                }
                // After halving, the weights add to about 0.5, the area of the local triangle, so
                // an integrand of 1 sums to that area.
                p.W = p.W / 2.0;    //position of single gauss points are multiplied with 0.5, thus their weights should compensate for this.
                // Must come after the switch, because the shape function values are computed from
                // the r and s just set.
                p.LoadShapeFunctions();
                GaussPoints.Add(p);
            }
        }
        /// <summary>
        /// Fills three points at the midpoints of the local triangle's edges, each weighted one
        /// third before halving and about one sixth after.
        /// </summary>
        public void Load3Points() {
            GaussPoints.Clear();
            for (int i = 0; i < 3; i++) {
                GaussPoint p = new GaussPoint(3);
                switch (i) {
                    case 0:
                        p.r = 0.5;
                        p.s = 0.5;
                        p.W = 0.3333333333333;
                        break;
                    case 1:
                        p.r = 0.0;
                        p.s = 0.5;
                        p.W = 0.3333333333333;
                        break;
                    case 2:
                        p.r = 0.5;
                        p.s = 0.0;
                        p.W = 0.3333333333333;
                        break;
                }
                p.W = p.W / 2.0;    //position of single gauss points are multiplied with 0.5, thus their weights should compensate for this.
                p.LoadShapeFunctions();
                GaussPoints.Add(p);
            }
        }
        /// <summary>
        /// Holds one point's local coordinates r and s, its weight W, and the shape function values
        /// F and derivatives D taken there.
        /// </summary>
        public class GaussPoint {
            public double r, s, W;
            public double[] F;
            /// <summary>
            /// Row 0 holds derivatives with respect to r and row 1 with respect to s, and column j
            /// belongs to shape function j.
            /// </summary>
            public double[,] D;
            /// <summary>
            /// Writes entries 0 to 2 only, so the constructor size must be at least 3 or these
            /// writes throw IndexOutOfRangeException. At r = 0.5, s = 0, F becomes 0.5, 0.5, 0.
            /// </summary>
            public void LoadShapeFunctions() {
                F[0] = N1(r, s);
                D[0, 0] = N1r(r, s);
                D[1, 0] = N1s(r, s);

                F[1] = N2(r, s);
                D[0, 1] = N2r(r, s);
                D[1, 1] = N2s(r, s);

                F[2] = N3(r, s);
                D[0, 2] = N3r(r, s);
                D[1, 2] = N3s(r, s);
            }
            /// <summary>
            /// n is the number of shape functions stored, and both loaders pass 3.
            /// </summary>
            public GaussPoint(int n) {
                F = new double[n];
                D = new double[2, n];
            }
        }
        /// <summary>
        /// N1 is 1 at (0,0), N2 is 1 at (1,0) and N3 is 1 at (0,1), each is 0 at the other two
        /// corners, and the three add to 1 at any r and s. Their derivatives are constants, so D is
        /// the same at every point.
        /// </summary>
        private static double N1(double r, double s) {
            return 1 - r - s;
        }
        private static double N1r(double r, double s) {
            return -1;
        }
        private static double N1s(double r, double s) {
            return -1;
        }

        private static double N2(double r, double s) {
            return r;
        }
        private static double N2r(double r, double s) {
            return 1;
        }
        private static double N2s(double r, double s) {
            return 0;
        }

        private static double N3(double r, double s) {
            return s;
        }
        private static double N3r(double r, double s) {
            return 0;
        }
        private static double N3s(double r, double s) {
            return 1;
        }

    }
}
