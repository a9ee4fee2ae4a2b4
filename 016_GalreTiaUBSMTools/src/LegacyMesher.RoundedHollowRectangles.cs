/*
 * Builds a 2D triangle mesh of a hollow rectangular section with rounded outer and inner corners,
 * from the dimensions B, H, tw, tf, or and ir read through GetValue. The section spans 0..B in x
 * and 0..H in y. Its walls are tw thick at x=0 and x=B and tf thick at y=0 and y=H. Eight
 * triangles cover the four straight walls, each wall as a trapezoid split in two. Four loops then
 * fill each corner band between an outer arc of radius or and an inner arc of radius ir with Prec
 * strips of two triangles, giving 8 + 8·Prec triangles.
 */
using System;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.General;
using System.Collections.Generic;
using GalreTia.Math;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
	using Math = System.Math;

	public partial class LegacyMesher
	{
		/// <summary>
		/// The output order is the bottom, left, right and top walls, followed by the corners at
		/// (0,0), (B,0), (B,H) and (0,H). Wall ends and arc ends meet at the same points, so the
		/// pieces share edges.
		/// </summary>
		private static List<Triangle2D> TriangulationSection13(List<Measurement> Measurements)
		{
			var Triangles = new List<Triangle2D>();
			// Each triangle gets its own Triangle2D and Vector2 objects, because the coordinates
			// are then written one member at a time.
			Triangle2D Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			// The bottom wall is the trapezoid between the outer edge x=or..B-or at y=0 and the
			// inner edge x=tw+ir..B-tw-ir at y=tf, split on the diagonal (or,0)-(B-tw-ir,tf).
			// Example with B=100, tw=5, tf=8, or=10, ir=5: this gives (10,0),(90,0),(90,8) and
			// then (10,0),(90,8),(10,8).
			Tria.Point1.X     = GetValue(Measurements,"or");
			Tria.Point1.Y     = 0;
			Tria.Point2.X     = GetValue(Measurements,"B") - GetValue(Measurements,"or");
			Tria.Point2.Y     = 0;
			Tria.Point3.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw") - GetValue(Measurements,"ir");
			Tria.Point3.Y     = GetValue(Measurements,"tf");
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			Tria.Point1.X     = GetValue(Measurements,"or");
			Tria.Point1.Y     = 0;
			Tria.Point2.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw") - GetValue(Measurements,"ir");
			Tria.Point2.Y     = GetValue(Measurements,"tf");
			Tria.Point3.X     = GetValue(Measurements,"tw") + GetValue(Measurements,"ir");
			Tria.Point3.Y     = GetValue(Measurements,"tf");
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			// The left wall has its outer edge at x=0 from y=or to H-or and its inner edge at x=tw
			// from tf+ir to H-tf-ir. It is split on the diagonal (0,H-or)-(tw,tf+ir).
			Tria.Point1.X     = 0;
			Tria.Point1.Y     = GetValue(Measurements,"or");
			Tria.Point2.X     = 0;
			Tria.Point2.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"or");
			Tria.Point3.X     = GetValue(Measurements,"tw");
			Tria.Point3.Y     = GetValue(Measurements,"tf") + GetValue(Measurements,"ir");			
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			Tria.Point1.X     = 0;
			Tria.Point1.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"or");
			Tria.Point2.X     = GetValue(Measurements,"tw");
			Tria.Point2.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf") - GetValue(Measurements,"ir");;
			Tria.Point3.X     = GetValue(Measurements,"tw");
			Tria.Point3.Y     = GetValue(Measurements,"tf") + GetValue(Measurements,"ir");			
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			// The right wall mirrors the left at x=B-tw..B and is split on the diagonal
			// (B-tw,H-tf-ir)-(B,or).
			Tria.Point1.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw");
			Tria.Point1.Y     = GetValue(Measurements,"tf") + GetValue(Measurements,"ir");
			Tria.Point2.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw");
			Tria.Point2.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf") - GetValue(Measurements,"ir");
			Tria.Point3.X     = GetValue(Measurements,"B");
			Tria.Point3.Y     = GetValue(Measurements,"or");
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			Tria.Point1.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw");
			Tria.Point1.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf") - GetValue(Measurements,"ir");
			Tria.Point2.X     = GetValue(Measurements,"B");
			Tria.Point2.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"or");
			Tria.Point3.X     = GetValue(Measurements,"B");
			Tria.Point3.Y     = GetValue(Measurements,"or");
			Triangles.Add(Tria);				
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			// The top wall mirrors the bottom at y=H-tf..H and is split on the diagonal
			// (tw+ir,H-tf)-(B-or,H).
			Tria.Point1.X     = GetValue(Measurements,"tw") + GetValue(Measurements,"ir");
			Tria.Point1.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf");
			Tria.Point2.X     = GetValue(Measurements,"or");
			Tria.Point2.Y     = GetValue(Measurements,"H");
			Tria.Point3.X     = GetValue(Measurements,"B") - GetValue(Measurements,"or");
			Tria.Point3.Y     = GetValue(Measurements,"H");
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			Tria.Point1.X     = GetValue(Measurements,"tw") + GetValue(Measurements,"ir");
			Tria.Point1.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf");
			Tria.Point2.X     = GetValue(Measurements,"B") - GetValue(Measurements,"or");
			Tria.Point2.Y     = GetValue(Measurements,"H");
			Tria.Point3.X     = GetValue(Measurements,"B") - GetValue(Measurements,"tw") - GetValue(Measurements,"ir");
			Tria.Point3.Y     = GetValue(Measurements,"H") - GetValue(Measurements,"tf");
			Triangles.Add(Tria);
			Tria = new Triangle2D();
			Tria.Point1       = new Vector2();
			Tria.Point2       = new Vector2();
			Tria.Point3       = new Vector2();
			// Despite the names, Cent_UL is the centre of the outer arc (radius or) and Cent_UR
			// the centre of the inner arc (radius ir). Both are reset before each corner loop;
			// here they are (or,or) and (tw+ir,tf+ir).
			var Cent_UL = new Vector2();
			var Cent_UR = new Vector2();
			Cent_UL.X         = GetValue(Measurements,"or");
			Cent_UL.Y         = GetValue(Measurements,"or");
			Cent_UR.X         = GetValue(Measurements,"tw") + GetValue(Measurements,"ir");
			Cent_UR.Y         = GetValue(Measurements,"tf") + GetValue(Measurements,"ir");
			// Each strip spans π/(2·Prec), so i=1..Prec sweeps a quarter turn. For example, Prec=2
			// steps through 0, π/4 and π/2. If Prec is 0 or less, no corner triangles are made.
			for(int i = 1; i <= Prec; i++) 
			{
				var Point1 = new Vector2();
				var Point2 = new Vector2();
				var Point3 = new Vector2();
				var Point4 = new Vector2();
				// Subtracting cos and sin bends the arc toward the origin. Angle 0 gives (0,or)
				// and angle π/2 gives (or,0), the ends of the left and bottom outer wall edges.
				// With or=10 and Prec=2, i=1 gives Point1=(0,10) and Point2≈(2.93,2.93).
				Point1.X = Cent_UL.X - GetValue(Measurements,"or") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point1.Y = Cent_UL.Y - GetValue(Measurements,"or") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point2.X = Cent_UL.X - GetValue(Measurements,"or") * Math.Cos(i*Math.PI/(2*Prec));
				Point2.Y = Cent_UL.Y - GetValue(Measurements,"or") * Math.Sin(i*Math.PI/(2*Prec));

				// Point4 lies at the start angle and Point3 at the end angle. The inner arc runs
				// from (tw,tf+ir) to (tw+ir,tf), matching the inner wall ends.
				Point4.X = Cent_UR.X - GetValue(Measurements,"ir") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point4.Y = Cent_UR.Y - GetValue(Measurements,"ir") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point3.X = Cent_UR.X - GetValue(Measurements,"ir") * Math.Cos(i*Math.PI/(2*Prec));
				Point3.Y = Cent_UR.Y - GetValue(Measurements,"ir") * Math.Sin(i*Math.PI/(2*Prec));

				// The strip Point1-Point2-Point3-Point4 is split on the diagonal Point1-Point3. If
				// or is 0, Point1 equals Point2 and this triangle has no area. If ir is 0, Point3
				// equals Point4 and the next triangle has no area.
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point2.Clone() as Vector2;
				Tria.Point3       = Point3.Clone() as Vector2;
				Triangles.Add(Tria);
				// A new Triangle2D is made after each Add, so every stored triangle is its own
				// instance.
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point3.Clone() as Vector2;
				Tria.Point3       = Point4.Clone() as Vector2;
				Triangles.Add(Tria);
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
			}
			// This is the corner at (B,0), with centres (B-or,or) and (B-tw-ir,tf+ir). Cos is
			// added, so the arcs bend toward x=B.
			Cent_UL.X         = GetValue(Measurements,"B") - GetValue(Measurements,"or");
			Cent_UL.Y         = GetValue(Measurements,"or");
			Cent_UR.X         = GetValue(Measurements,"B") - GetValue(Measurements,"tw") - GetValue(Measurements,"ir");
			Cent_UR.Y         = GetValue(Measurements,"tf") + GetValue(Measurements,"ir");
			for(int i = 1; i <= Prec; i++) 
			{
				var Point1 = new Vector2();
				var Point2 = new Vector2();
				var Point3 = new Vector2();
				var Point4 = new Vector2();
				// The outer arc runs from (B,or) at angle 0 to (B-or,0) at π/2, joining the right
				// and bottom outer edges.
				Point1.X = Cent_UL.X + GetValue(Measurements,"or") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point1.Y = Cent_UL.Y - GetValue(Measurements,"or") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point2.X = Cent_UL.X + GetValue(Measurements,"or") * Math.Cos(i*Math.PI/(2*Prec));
				Point2.Y = Cent_UL.Y - GetValue(Measurements,"or") * Math.Sin(i*Math.PI/(2*Prec));

				// The inner arc runs from (B-tw,tf+ir) to (B-tw-ir,tf), with the same
				// Point4/Point3 roles as the first corner.
				Point4.X = Cent_UR.X + GetValue(Measurements,"ir") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point4.Y = Cent_UR.Y - GetValue(Measurements,"ir") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point3.X = Cent_UR.X + GetValue(Measurements,"ir") * Math.Cos(i*Math.PI/(2*Prec));
				Point3.Y = Cent_UR.Y - GetValue(Measurements,"ir") * Math.Sin(i*Math.PI/(2*Prec));

				// The strip is split on Point1-Point3, as in the first corner.
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point2.Clone() as Vector2;
				Tria.Point3       = Point3.Clone() as Vector2;
				Triangles.Add(Tria);
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point3.Clone() as Vector2;
				Tria.Point3       = Point4.Clone() as Vector2;
				Triangles.Add(Tria);	
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
			}
			// This is the corner at (B,H), with centres (B-or,H-or) and (B-tw-ir,H-tf-ir). Cos and
			// sin are both added.
			Cent_UL.X         = GetValue(Measurements,"B") - GetValue(Measurements,"or");
			Cent_UL.Y         = GetValue(Measurements,"H") - GetValue(Measurements,"or");
			Cent_UR.X         = GetValue(Measurements,"B") - GetValue(Measurements,"tw") - GetValue(Measurements,"ir");
			Cent_UR.Y         = GetValue(Measurements,"H") - GetValue(Measurements,"tf") - GetValue(Measurements,"ir");
			for(int i = 1; i <= Prec; i++) 
			{
				var Point1 = new Vector2();
				var Point2 = new Vector2();
				var Point3 = new Vector2();
				var Point4 = new Vector2();
				// The outer arc runs from (B,H-or) at angle 0 to (B-or,H) at π/2.
				Point1.X = Cent_UL.X + GetValue(Measurements,"or") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point1.Y = Cent_UL.Y + GetValue(Measurements,"or") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point2.X = Cent_UL.X + GetValue(Measurements,"or") * Math.Cos(i*Math.PI/(2*Prec));
				Point2.Y = Cent_UL.Y + GetValue(Measurements,"or") * Math.Sin(i*Math.PI/(2*Prec));

				// Here Point3 is at the start angle and Point4 at the end angle, the reverse of
				// the first two corners.
				Point3.X = Cent_UR.X + GetValue(Measurements,"ir") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point3.Y = Cent_UR.Y + GetValue(Measurements,"ir") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point4.X = Cent_UR.X + GetValue(Measurements,"ir") * Math.Cos(i*Math.PI/(2*Prec));
				Point4.Y = Cent_UR.Y + GetValue(Measurements,"ir") * Math.Sin(i*Math.PI/(2*Prec));

				// Because Point3 and Point4 are swapped, the diagonal is Point1-Point4 and the
				// triangles list Point4 before Point3. They cover the same strip as in the first
				// two corners.
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point2.Clone() as Vector2;
				Tria.Point3       = Point4.Clone() as Vector2;
				Triangles.Add(Tria);
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point4.Clone() as Vector2;
				Tria.Point3       = Point3.Clone() as Vector2;
				Triangles.Add(Tria);	
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
			}
			// This is the corner at (0,H), with centres (or,H-or) and (tw+ir,H-tf-ir). Cos is
			// subtracted and sin added.
			Cent_UL.X         = GetValue(Measurements,"or");
			Cent_UL.Y         = GetValue(Measurements,"H") - GetValue(Measurements,"or");
			Cent_UR.X         = GetValue(Measurements,"tw") + GetValue(Measurements,"ir");
			Cent_UR.Y         = GetValue(Measurements,"H") - GetValue(Measurements,"tf") - GetValue(Measurements,"ir");
			for(int i = 1; i <= Prec; i++) 
			{
				var Point1 = new Vector2();
				var Point2 = new Vector2();
				var Point3 = new Vector2();
				var Point4 = new Vector2();
				// The outer arc runs from (0,H-or) at angle 0 to (or,H) at π/2, joining the left
				// and top outer edges.
				Point1.X = Cent_UL.X - GetValue(Measurements,"or") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point1.Y = Cent_UL.Y + GetValue(Measurements,"or") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point2.X = Cent_UL.X - GetValue(Measurements,"or") * Math.Cos(i*Math.PI/(2*Prec));
				Point2.Y = Cent_UL.Y + GetValue(Measurements,"or") * Math.Sin(i*Math.PI/(2*Prec));

				// The inner arc runs from (tw,H-tf-ir) to (tw+ir,H-tf), using the same
				// Point3/Point4 order as the previous corner.
				Point3.X = Cent_UR.X - GetValue(Measurements,"ir") * Math.Cos((i-1)*Math.PI/(2*Prec));
				Point3.Y = Cent_UR.Y + GetValue(Measurements,"ir") * Math.Sin((i-1)*Math.PI/(2*Prec));
				Point4.X = Cent_UR.X - GetValue(Measurements,"ir") * Math.Cos(i*Math.PI/(2*Prec));
				Point4.Y = Cent_UR.Y + GetValue(Measurements,"ir") * Math.Sin(i*Math.PI/(2*Prec));

				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point2.Clone() as Vector2;
				Tria.Point3       = Point4.Clone() as Vector2;
				Triangles.Add(Tria);
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
				Tria.Point1       = Point1.Clone() as Vector2;
				Tria.Point2       = Point4.Clone() as Vector2;
				Tria.Point3       = Point3.Clone() as Vector2;
				Triangles.Add(Tria);	
				Tria = new Triangle2D();
				Tria.Point1       = new Vector2();
				Tria.Point2       = new Vector2();
				Tria.Point3       = new Vector2();
			}
			// The list holds 8 + 8·Prec triangles; for example, Prec=4 gives 40.
			return Triangles;
		}
	}
}
