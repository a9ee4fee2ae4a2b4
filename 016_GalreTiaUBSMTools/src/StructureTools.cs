using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.Math;
using MathVector3 = GalreTia.Math.LinAlg.Vector3;

namespace GalreTia.UBSM.Tools
{
    /// <summary>
    /// Static methods to manipulate UBSM-structure
    /// </summary>
    public static class StructureTools
    {
        /// <summary>
        /// Short hand method to get a point in a list by
        /// its PointID property
        /// </summary>
        /// <param name="pointID"></param>
        /// <param name="points"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public static bool TryGetPointLocation(int pointID, List<Point> points, out Vector3 location)
        {
            location = null;
            Point pt = points.Find(delegate(Point x)
            {
                return x.ID == pointID;
            });
            if (pt == null)
            {
                return false;
            }

            location = pt.Location;
            return true;
        }

        /// <summary>
        /// Returns the length of bars in meters.
        /// </summary>
        /// <param name="bars"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static double GetBarsLength(List<Bar> bars, List<Point> points)
        {
            Vector3 pt1;
            Vector3 pt2;
            
            double length = 0.0;

            bars.ForEach(delegate(Bar b)
            {
                if (TryGetPointLocation(b.Begin.PointID, points, out pt1) && TryGetPointLocation(b.End.PointID, points, out pt2))
                {
                    // Bars with a missing end point add nothing instead of failing, so the total
                    // may fall short of the true length.
                    length += Converter.ToMath(pt1).Distance(Converter.ToMath(pt2));
                }
            });

            return length;
        }

        /// <summary>
        /// Retrieves the locations of the begin end end nodes of a structure part. If the structure part consists
        /// of more than one bar, the locations of the extreme nodes of the structure part are returned.
        /// e.g. if the structure part consists of beams {beam1, beam2} and the points are in the (x,y,z) matrix:
        /// (0,0,0), (1,0,0), (2,0,0), we would return the points (0,0,0) and (2,0,0).
        /// </summary>
        /// <param name="bars"></param>
        /// <param name="points"></param>
        /// <param name="beginPointLocation"></param>
        /// <param name="endPointLocation"></param>
        /// <param name="isStraightLine"></param>
        public static bool TryGetEndPointLocations(List<Bar> bars, List<Point> points, out Vector3 beginPointLocation, out Vector3 endPointLocation, out bool isStraightLine)
        {
            beginPointLocation = null;
            endPointLocation = null;

            // Straightness is worked out on its own and does not affect the return value.
            isStraightLine = IsStraightLine(bars, points);

            List<Vector3> nodePoints = new List<Vector3>();
            Vector3 ptLoc;
            foreach (Bar b in bars)
            {
                if (TryGetPointLocation(b.Begin.PointID, points, out ptLoc))
                {
                    nodePoints.Add(ptLoc);
                }

                if (TryGetPointLocation(b.End.PointID, points, out ptLoc))
                {
                    nodePoints.Add(ptLoc);
                }
            }

            // Any location shared by two or more bar ends, within 0.001, is removed entirely, so
            // only the free ends are left. Example: bars (0,0,0)-(1,0,0) and (1,0,0)-(2,0,0) give
            // four locations; both copies of (1,0,0) are removed, leaving two.
            for (int i = 0; i < nodePoints.Count; )
            {
                List<Vector3> duplicates = nodePoints.FindAll(
                delegate(Vector3 p)
                {
                    return Converter.ToMath(p).Equals(Converter.ToMath(nodePoints[i]), 0.001);
                }
                );


                // i is not advanced after a removal because the list has shrunk and index i now
                // holds a new item.
                if (duplicates.Count > 1)
                {
                    nodePoints.RemoveAll(delegate(Vector3 x)
                    {
                        return duplicates.Contains(x);
                    });
                }
                else
                {
                    i++;
                }
            }

            // Closed loops, branches and unresolved points all give a count other than two and
            // fail here.
            if (nodePoints.Count != 2)
            {
                return false;
            }

            MathVector3 beamDir = Converter.ToMath(nodePoints[1]) - Converter.ToMath(nodePoints[0]);
            MathVector3 beamPartDir = Converter.ToMath(bars[0].LocalCS.X);
            // Order follows the first bar's local X axis; a span perpendicular to it, with a dot
            // product near zero, is also reversed.
            if (beamDir.DotProduct(beamPartDir) < 0.000001)
            {
                endPointLocation = nodePoints[0];
                beginPointLocation = nodePoints[1];
            }
            else
            {
                beginPointLocation = nodePoints[0];
                endPointLocation = nodePoints[1];
            }

            return true;
        }

        /// <summary>
        /// Determines if the direction of a UBSM Bar is the same as the main direction of the UBSM structure it belongs to.
        /// </summary>
        /// <param name="barDirection">Unit direction of the UBSM Bar</param>
        /// <param name="mainDirection"></param>
        /// <param name="tolSameDirForUnitaryProjection"></param>
        /// <returns></returns>
        internal static bool IsStraightLine(MathVector3 barDirection, MathVector3 mainDirection, double tolSameDirForUnitaryProjection)
        {
            // Both vectors are expected to be unit length, so the dot product is the cosine of the
            // angle between them. Example: a tolerance of 0.05 accepts a cosine above 0.95, about
            // 18 degrees.
            double projectionOnMainDirection = barDirection.DotProduct(mainDirection);

            return projectionOnMainDirection > (1 - tolSameDirForUnitaryProjection);
        }

        /// <summary>
        /// Determines if the UBSM.Analysis.Geometry.Bar alignments are in the same direction.
        /// </summary>
        /// <param name="bars">Piecewise alignment</param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static bool IsStraightLine(List<Bar> bars, List<Point> points)
        {
            Vector3 pt1 = null;
            Vector3 pt2 = null;

            // Throws on an empty list; every later bar is compared with the first bar's direction,
            // not with its neighbour.
            Bar bar = bars[0];
            if (!TryGetPointLocation(bar.Begin.PointID, points, out pt1) || !TryGetPointLocation(bar.End.PointID, points, out pt2))
            {
                return false;
            }
            
            bool sameDirections = true;
            MathVector3 initialDirection = Converter.ToMath(pt2) - Converter.ToMath(pt1);
            initialDirection.Normalize();

            int i = 1;
            while (sameDirections && i < bars.Count)
            {
                bar = bars[i++];
                if (TryGetPointLocation(bar.Begin.PointID, points, out pt1) && TryGetPointLocation(bar.End.PointID, points, out pt2))
                {
                    MathVector3 newBarDir = Converter.ToMath(pt2) - Converter.ToMath(pt1);
                    newBarDir.Normalize();
                    // Bars pointing the opposite way give a negative cosine and count as not
                    // straight.
                    sameDirections = IsStraightLine(newBarDir, initialDirection, 0.05);
                }
                else
                {
                    sameDirections = false;
                }
            }

            return sameDirections;
        }
    }
}
