/*
 * Turns an elliptical arc command into points. AddToPoints resolves the end point, either as given
 * or as an offset from the previous point. GetEllipsePoints then maps start and end into a frame
 * where the ellipse is a circle of radius radiusY, and finds the circle's center from the chord
 * and the two flags. It chooses start and end angles, samples the circle between them and maps
 * each sample back. A nonzero sweep flag is read as clockwise.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    using Convert = System.Convert;
    internal class A_PathCmd : PathCommand
    {
        #region Private fields

        private double _xRadius;
        private double _yRadius;
        private double _rotationAngle;
        private bool _isLargeArc;
        private bool _sweepDirection;
        private Vector2 _endPoint;

        #endregion // Private fields


        #region Constructor

        internal A_PathCmd(bool absoluteOtherwiseRelative, double xRadius, double yRadius, double rotationAngle, int isLargeArcFlag, int sweepDirectionFlag, Vector2 endPoint)
            : base(CommandType.A_ELLIPTICAL_ARC, absoluteOtherwiseRelative)
        {
            _xRadius = xRadius;
            _yRadius = yRadius;
            _rotationAngle = rotationAngle;
            // Convert.ToBoolean maps any nonzero int to true, so the flags are not limited to 0
            // and 1.
            _isLargeArc = Convert.ToBoolean(isLargeArcFlag);
            _sweepDirection = Convert.ToBoolean(sweepDirectionFlag);
            _endPoint = endPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            Vector2 startPoint = previousPoint;
            Vector2 endPoint = absoluteOtherwiseRelative ? new Vector2(_endPoint.X, _endPoint.Y) : new Vector2(previousPoint.X + _endPoint.X, previousPoint.Y + _endPoint.Y);

            List<Vector2> ellipsePoints;
            bool isCounterClockWise = !_sweepDirection;
            ellipsePoints = GetEllipsePoints(startPoint, endPoint, numberOfDivisionsCurvedPath, _xRadius, _yRadius, _rotationAngle, _isLargeArc, isCounterClockWise);
            
            // The first sample lies at the start point, so the previous point appears again in the
            // list, up to rounding. An empty result adds nothing here, not even the end point.
            points.AddRange(ellipsePoints);
        }

        #endregion // Public methods


        #region Private methods

        private static List<Vector2> GetEllipsePoints(
            Vector2 startPoint, 
            Vector2 endPoint, 
            int numberOfDivisionsCurvedPath, 
            double radiusX, 
            double radiusY, 
            double xAxisRotationAngleRad, 
            bool isLargeArc, 
            bool isCounterclockwise)
        {
            List<Vector2> points = new List<Vector2>();

            // Nonpositive radii or fewer than three divisions skip all of this and return an empty
            // list.
            if (radiusX > 0.0 && radiusY > 0.0 && numberOfDivisionsCurvedPath > 2)
            {
                #region Part 1
                // In this part, we transform the two points (startPoint and endPoint) so that everything is as if the xAxisRotationAngleRad = 0.0°.

                // Initiate rotation matrix
                Matrix2x2 rotationMatrix;
                {
                    double angle = -xAxisRotationAngleRad;
                    double cos = System.Math.Cos(angle);
                    double sin = System.Math.Sin(angle);

                    rotationMatrix = new Matrix2x2();
                    rotationMatrix[0, 0] = cos;
                    rotationMatrix[0, 1] = sin;
                    rotationMatrix[1, 0] = -sin;
                    rotationMatrix[1, 1] = cos;
                }


                Matrix2x2 xScaleMatrix = new Matrix2x2();
                // Scaling x by radiusY/radiusX turns the ellipse into a circle of radius radiusY;
                // with radii 4 and 2, every x is halved.
                xScaleMatrix[0, 0] = radiusY / radiusX;
                xScaleMatrix[0, 1] = 0.0;
                xScaleMatrix[1, 0] = 0.0;
                xScaleMatrix[1, 1] = 1.0;


                // The product applies the rotation first and then the x scale; the same matrix
                // maps both points.
                rotationMatrix = xScaleMatrix * rotationMatrix;


                // Transform the two points
                Vector2 p1 = rotationMatrix * startPoint;
                Vector2 p2 = rotationMatrix * endPoint;
                #endregion // Part 1


                #region Part 2
                // In this part, we calculate the center of the ellipse.


                // Start with the end points difference
                Vector2 p = p2 - p1;
                // norm is half the chord length, and p then becomes the unit chord direction.
                double norm = 0.5 * p.Norm;
                p.Normalize();

                
                Vector2 v; // Normal vector of the vector between the start and endpoint
                // The normal points left of the chord when exactly one of the two flags is set,
                // and right otherwise; this picks which of the two possible centers is used.
                if (isLargeArc != isCounterclockwise)
                {
                    v = new Vector2(-p.Y, p.X);
                }
                else
                {
                    v = new Vector2(p.Y, -p.X);
                }


                double c;
                // Distance from the chord midpoint to the center. With radiusY 5 and a chord from
                // (0,0) to (6,0), norm is 3 and c is 4, and a left normal (0,1) puts the center at
                // (3,4). Abs keeps Sqrt from returning NaN when the half chord is longer than
                // radiusY.
                c = System.Math.Sqrt(System.Math.Abs(radiusY * radiusY - norm * norm));


                Vector2 center = Vector2.Midpoint(p1, p2);
                Vector2 transformedCenter = center + c * v;
                #endregion // Part 2


                #region Part 3
                // In this part, we divide the ellipse into segments.


                // Initiate angles
                double startAngle = System.Math.Atan2(p1.Y - transformedCenter.Y, p1.X - transformedCenter.X);
                double endAngle = System.Math.Atan2(p2.Y - transformedCenter.Y, p2.X - transformedCenter.X);
                double angleDifference = System.Math.Abs(endAngle - startAngle);
                // True when the angle difference lies between -0.000015 and +0.000005 from a
                // multiple of pi, that is, the points are about opposite or at the same angle. In
                // that case the large-arc flag cannot pick a side, so only the direction flag
                // decides.
                if (System.Math.Abs(System.Math.IEEERemainder(angleDifference + 0.000005, System.Math.PI)) < 0.00001)
                {
                    // Adding 2pi to the smaller of the two angles makes the interpolation run the
                    // other way round the circle.
                    if (isCounterclockwise == (startAngle < endAngle))
                    {
                        if (startAngle < endAngle)
                        {
                            startAngle += 2.0 * System.Math.PI;
                        }
                        else
                        {
                            endAngle += 2.0 * System.Math.PI;
                        }
                    }
                }
                else
                {
                    // Switches to the complementary arc when the direct arc's size disagrees with
                    // the flag. For example, start 0, end pi/2 and a large arc make start 2pi, so
                    // the samples sweep 3pi/2 down to pi/2.
                    if (isLargeArc == (angleDifference < System.Math.PI))
                    {
                        if (startAngle < endAngle)
                        {
                            startAngle += 2.0 * System.Math.PI;
                        }
                        else
                        {
                            endAngle += 2.0 * System.Math.PI;
                        }
                    }
                }

                // Create the segments
                rotationMatrix = rotationMatrix.Inverse();
                // The inverse undoes the scale and rotation. The loop runs n+1 times, so 24
                // divisions yield 25 points from startAngle to endAngle.
                for (int i = 0; i <= numberOfDivisionsCurvedPath; i++)
                {
                    // Despite its name, fraction is the interpolated angle: i = 0 gives startAngle
                    // and i = n gives endAngle.
                    double fraction = ((numberOfDivisionsCurvedPath - i) * startAngle + i * endAngle) / numberOfDivisionsCurvedPath;
                    double x;
                    double y;
                    x = transformedCenter.X + radiusY * System.Math.Cos(fraction);
                    y = transformedCenter.Y + radiusY * System.Math.Sin(fraction);

                    Vector2 point = new Vector2(x, y);
                    point = rotationMatrix * point;
                    points.Add(point);
                }
                #endregion Part 3
            }


            return points;
        }

        #endregion // Private methods
    }
}
