/*
 * Builds a triangle mesh for an I-shaped cross-section whose four flange parts may each have their
 * own width and thickness, reading every dimension by name through GetValue. TriangulationSection5
 * lays out five rectangles: the full-height web, plus one flange part on each side at the bottom
 * and at the top. It splits each rectangle along a diagonal into two triangles, so the returned
 * list always holds ten. All coordinates are offsets from one reference point at the web's
 * lower-left corner, and nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using GalreTia.UBSM.Physical;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

namespace GalreTia.UBSM.Tools
{
    /// <summary>
    /// Legacy mesher (in beta version)
    /// </summary>
    public partial class LegacyMesher
    {
        /// <summary>
        /// Triangulation of section type 5
        /// </summary>
        static List<Triangle2D> TriangulationSection5(List<Measurement> Measurements)
        {
            // Triangles are appended in a fixed order: web, bottom left, bottom right, top left,
            // top right, two per rectangle. Each one is listed with the same turning sense, giving
            // a negative signed area when Y points up and the measurements are positive.
            List<Triangle2D> result = new List<Triangle2D>();
            Triangle2D triangle = new Triangle2D();

            Vector2 dummy_point = new Vector2();
            // The web's left edge sits at the larger of the two left overhangs, so the section's
            // leftmost point lands on X = 0. Example: atl = 50 and abl = 80 give X = 80, so the
            // bottom left part spans 0 to 80 and the top left part spans 30 to 80.
            dummy_point.X = System.Math.Max(GetValue(Measurements, "atl"), GetValue(Measurements, "abl"));
            // Y = 0 is the bottom face; the web runs from 0 to H, and the top parts are measured
            // down from H.
            dummy_point.Y = 0;
            /* First triangle */
            triangle.Point1.X = dummy_point.X;
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X;
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            // The web rectangle, tw wide and H tall, is cut along the diagonal from (X, H) to (X +
            // tw, 0), and the second triangle reuses those two corners so the halves share that
            // edge.
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point3.Y = dummy_point.Y;
            result.Add(triangle);

            triangle = new Triangle2D();
            triangle.Point1.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X;
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "H");
            result.Add(triangle);

            /* Bottom left triangle 1 */
            triangle = new Triangle2D();
            // The bottom left part spans X - abl to X against the web's left face, with height
            // bbl; if abl or bbl is zero its two triangles have no area but are still added.
            triangle.Point1.X = dummy_point.X - GetValue(Measurements, "abl");
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X - GetValue(Measurements, "abl");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "bbl");
            triangle.Point3.X = dummy_point.X;
            triangle.Point3.Y = dummy_point.Y;
            result.Add(triangle);

            /* Bottom left triangle 2 */
            triangle = new Triangle2D();
            triangle.Point1.X = dummy_point.X;
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X - GetValue(Measurements, "abl");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "bbl");
            triangle.Point3.X = dummy_point.X;
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "bbl");
            result.Add(triangle);

            /* Bottom right triangle 1*/
            triangle = new Triangle2D();
            // The bottom right part starts at the web's right face, X + tw, and extends abr
            // outward with height bbr.
            triangle.Point1.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "bbr");
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "abr");
            triangle.Point3.Y = dummy_point.Y;
            result.Add(triangle);

            /* Bottom right triangle 2 */
            triangle = new Triangle2D();
            triangle.Point1.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "abr");
            triangle.Point1.Y = dummy_point.Y;
            triangle.Point2.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "bbr");
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "abr");
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "bbr");
            result.Add(triangle);

            /* Top left triangle 1 */
            triangle = new Triangle2D();
            // The top left part lies between H - btl and H, so its thickness is measured down from
            // the top; for example, H = 200 and btl = 15 give Y from 185 to 200. The left parts
            // overlap each other only if bbl + btl exceeds H.
            triangle.Point1.X = dummy_point.X - GetValue(Measurements, "atl");
            triangle.Point1.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btl");
            triangle.Point2.X = dummy_point.X - GetValue(Measurements, "atl");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            triangle.Point3.X = dummy_point.X;
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btl");
            result.Add(triangle);

            /* Top left triangle 2 */
            triangle = new Triangle2D();
            triangle.Point1.X = dummy_point.X;
            triangle.Point1.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btl");
            triangle.Point2.X = dummy_point.X - GetValue(Measurements, "atl");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            triangle.Point3.X = dummy_point.X;
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "H");
            result.Add(triangle);

            /* Top right triangle 1 */
            triangle = new Triangle2D();
            // The top right part mirrors the top left on the web's right face: atr wide and btr
            // thick below H.
            triangle.Point1.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point1.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btr");
            triangle.Point2.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "atr");
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btr");
            result.Add(triangle);

            /* Top right triangle 2 */
            triangle = new Triangle2D();
            triangle.Point1.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "atr");
            triangle.Point1.Y = dummy_point.Y + GetValue(Measurements, "H") - GetValue(Measurements, "btr");
            triangle.Point2.X = dummy_point.X + GetValue(Measurements, "tw");
            triangle.Point2.Y = dummy_point.Y + GetValue(Measurements, "H");
            triangle.Point3.X = dummy_point.X + GetValue(Measurements, "tw") + GetValue(Measurements, "atr");
            triangle.Point3.Y = dummy_point.Y + GetValue(Measurements, "H");
            result.Add(triangle);

            return result;
        }
    }
}
