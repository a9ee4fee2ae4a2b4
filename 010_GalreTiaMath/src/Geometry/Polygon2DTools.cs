using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// Adds the vertices of standard shapes, centred at the origin, to a polygon (created when
    /// null). Points run clockwise from the top, like the section outlines built by hand.
    /// </summary>
    public static class Polygon2DTools
    {
        public static void AddCirclePoints(int nPoints, double diameter, ref Polygon2D polygon)
        {
            AddEllipsePoints(nPoints, diameter, diameter, ref polygon);
        }

        /// <summary>
        /// nPoints points on the ellipse of the given full width (along x) and height (along y).
        /// </summary>
        public static void AddEllipsePoints(int nPoints, double width, double height, ref Polygon2D polygon)
        {
            if (polygon == null)
                polygon = new Polygon2D();
            for (int i = 0; i < nPoints; i++)
            {
                double angle = 0.5 * System.Math.PI - 2.0 * System.Math.PI * i / nPoints;
                polygon.AddVertex(new Vector2(0.5 * width * System.Math.Cos(angle), 0.5 * height * System.Math.Sin(angle)));
            }
        }

        /// <summary>
        /// The vertices of a regular polygon with nPoints corners at distance radius from the
        /// centre, the first one on top.
        /// </summary>
        public static void AddRegularPolygonPoints(int nPoints, double radius, ref Polygon2D polygon)
        {
            AddEllipsePoints(nPoints, 2.0 * radius, 2.0 * radius, ref polygon);
        }
    }
}
