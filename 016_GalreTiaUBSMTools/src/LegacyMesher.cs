namespace GalreTia.UBSM.Tools {
	using System;
	using System.Collections.Generic;

	using GalreTia.Math.Geometry;
	using GalreTia.Math.LinAlg;
	using GalreTia.UBSM.Physical;

	public partial class LegacyMesher {
		/// <summary>
		/// Scans the list in order and returns the Value of the first measurement whose Name equals
		/// m (C# string ==, so exact and case-sensitive), or 0 when none matches; later duplicates
		/// are ignored.
		/// </summary>
		static double GetValue(List<Measurement> Measurements, string m) {
			for (int i = 0; i < Measurements.Count; i++) {
				if (Measurements[i].Name == m) {
					return Measurements[i].Value;
				}
			}
			return 0;
		}

		/// <summary>
		/// Splits the B-by-H rectangle, lower-left corner at the origin, along the diagonal from
		/// (0,H) to (B,0); for B=4, H=2 the triangles are (0,0),(0,2),(4,0) and (4,0),(0,2),(4,2).
		/// </summary>
		static List<Triangle2D> TriangulationSection1(List<Measurement> Measurements) {
			List<Triangle2D> T = new List<Triangle2D>();
			double B = GetValue(Measurements, "B");
			double H = GetValue(Measurements, "H");

			Triangle2D temp;
			temp = new Triangle2D();
			temp.Point1 = new Vector2();
			temp.Point2 = new Vector2(0, H);
			temp.Point3 = new Vector2(B, 0);
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1 = new Vector2(B, 0);
			temp.Point2 = new Vector2(0, H);
			temp.Point3 = new Vector2(B, H);
			T.Add(temp);

			return T;
		}

		/// <summary>
		/// Meshes a T: a web of width tw centered across B from y=0 to H-tf, topped by a flange of
		/// width B and thickness tf. For B=10, tw=2, H=8, tf=1 the web spans x 4..6, y 0..7 and the
		/// flange x 0..10, y 7..8.
		/// </summary>
		static List<Triangle2D> TriangulationSection2(List<Measurement> Measurements) {
			double B = GetValue(Measurements, "B");
			double H = GetValue(Measurements, "H");
			double tf = GetValue(Measurements, "tf");
			double tw = GetValue(Measurements, "tw");

			List<Triangle2D> T = new List<Triangle2D>();
			Triangle2D temp;
			temp = new Triangle2D();
			temp.Point1 = new Vector2((B - tw) / 2, 0);
			temp.Point2 = new Vector2(temp.Point1.X, H - tf);
			temp.Point3 = new Vector2((B - tw) / 2 + tw, 0);
			T.Add(temp);

			temp = new Triangle2D();
			// The second web triangle reuses the first one's bottom-right and top-left corners, so
			// the two share that diagonal edge.
			temp.Point1 = T[0].Point3.Clone() as Vector2;
			temp.Point2 = T[0].Point2.Clone() as Vector2;
			temp.Point3 = new Vector2((B - tw) / 2 + tw, H - tf);
			T.Add(temp);

			temp = new Triangle2D();
			// The flange starts at its lower-left corner (0, H-tf); the other corners are that
			// point moved up by tf or right by B.
			temp.Point1.X = 0; temp.Point1.Y = H - tf;
			temp.Point2 = temp.Point1.Clone() as Vector2; temp.Point2.Y += tf;
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.X += B;
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1 = T[2].Point3.Clone() as Vector2;
			temp.Point2 = T[2].Point2.Clone() as Vector2;
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.Y += tf;
			T.Add(temp);

			return T;
		}

		/// <summary>
		/// Meshes an I: a bottom flange (0..B, 0..tf), a centered web of width tw (tf..H-tf) and a
		/// top flange (0..B, H-tf..H), two triangles each, then four fillet fans of Prec triangles
		/// each, so 6 + 4*Prec triangles when Prec is at least 1.
		/// </summary>
		static List<Triangle2D> TriangulationSection4(List<Measurement> Measurements) {
			List<Triangle2D> T = new List<Triangle2D>();
			Triangle2D temp;

			temp = new Triangle2D();
			temp.Point1 = new Vector2();
			temp.Point2 = temp.Point1.Clone() as Vector2; temp.Point2.Y += GetValue(Measurements, "tf");
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.X += GetValue(Measurements, "B");
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1 = T[0].Point3.Clone() as Vector2;
			temp.Point2 = T[0].Point2.Clone() as Vector2;
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.Y += GetValue(Measurements, "tf");
			T.Add(temp);

			temp = new Triangle2D();
			// The web starts at ((B-tw)/2, tf) and rises by H-2tf, ending at the underside of the
			// top flange.
			temp.Point1.X = (GetValue(Measurements, "B") - GetValue(Measurements, "tw")) / 2;
			temp.Point1.Y = GetValue(Measurements, "tf");
			temp.Point2 = temp.Point1.Clone() as Vector2; temp.Point2.Y += GetValue(Measurements, "H") - 2 * GetValue(Measurements, "tf");
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.X += GetValue(Measurements, "tw");
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1 = T[2].Point3.Clone() as Vector2;
			temp.Point2 = T[2].Point2.Clone() as Vector2;
			temp.Point3 = temp.Point2.Clone() as Vector2; temp.Point3.X += GetValue(Measurements, "tw");
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1.X = 0; temp.Point1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
			temp.Point2 = temp.Point1.Clone() as Vector2; temp.Point2.Y += GetValue(Measurements, "tf");
			temp.Point3 = temp.Point1.Clone() as Vector2; temp.Point3.X += GetValue(Measurements, "B");
			T.Add(temp);

			temp = new Triangle2D();
			temp.Point1 = T[4].Point3.Clone() as Vector2;
			temp.Point2 = T[4].Point2.Clone() as Vector2;
			temp.Point3 = temp.Point2.Clone() as Vector2; temp.Point3.X += GetValue(Measurements, "B");
			T.Add(temp);

			// Each fillet is a fan around a web-flange corner, Center; RCircCenter is the arc's
			// center, offset by r from Center on both axes, away from the web and the flange.
			temp = new Triangle2D();
			Vector2 Center = new Vector2();
			Center.X = (GetValue(Measurements, "B") - GetValue(Measurements, "tw")) / 2;
			Center.Y = GetValue(Measurements, "tf");
			Vector2 RCircCenter = new Vector2();
			RCircCenter.X = Center.X - GetValue(Measurements, "r");
			RCircCenter.Y = Center.Y + GetValue(Measurements, "r");
			// Step i spans angles (i-1) to i times pi/(2*Prec); at angle 0 the point is (Center.X
			// - r, tf) on the flange, and at pi/2 it is (Center.X, tf + r) on the web. With Prec=2
			// the arc is sampled at 0, 45 and 90 degrees. If r is 0 every point equals Center.
			for (int i = 1; i <= Prec; i++) {
				Vector2 p1 = new Vector2();
				p1.X = RCircCenter.X + GetValue(Measurements, "r") * Math.Sin((i - 1) * Math.PI / (2 * Prec));
				p1.Y = RCircCenter.Y - GetValue(Measurements, "r") * Math.Cos((i - 1) * Math.PI / (2 * Prec));

				Vector2 p2 = new Vector2();
				p2.X = RCircCenter.X + GetValue(Measurements, "r") * Math.Sin((i) * Math.PI / (2 * Prec));
				p2.Y = RCircCenter.Y - GetValue(Measurements, "r") * Math.Cos((i) * Math.PI / (2 * Prec));

				temp.Point1 = Center.Clone() as Vector2;
				temp.Point2 = p1.Clone() as Vector2;
				temp.Point3 = p2.Clone() as Vector2;
				T.Add(temp);
				// A new triangle is made after each Add so the next step does not overwrite the
				// one just stored.
				temp = new Triangle2D();
				temp.Point1 = new Vector2();
				temp.Point2 = new Vector2();
				temp.Point3 = new Vector2();
			}

			// Moves to the bottom-right web corner; adding 2r+tw puts the arc center at Center.X +
			// r, and the sine term is subtracted so the arc runs from (Center.X + r, tf) to
			// (Center.X, tf + r).
			Center.X += GetValue(Measurements, "tw");
			RCircCenter.X += 2 * GetValue(Measurements, "r") + GetValue(Measurements, "tw");
			for (int i = 1; i <= Prec; i++) {
				Vector2 p1 = new Vector2();
				p1.X = RCircCenter.X - GetValue(Measurements, "r") * Math.Sin((i - 1) * Math.PI / (2 * Prec));
				p1.Y = RCircCenter.Y - GetValue(Measurements, "r") * Math.Cos((i - 1) * Math.PI / (2 * Prec));

				Vector2 p2 = new Vector2();
				p2.X = RCircCenter.X - GetValue(Measurements, "r") * Math.Sin((i) * Math.PI / (2 * Prec));
				p2.Y = RCircCenter.Y - GetValue(Measurements, "r") * Math.Cos((i) * Math.PI / (2 * Prec));

				temp.Point1 = Center.Clone() as Vector2;
				temp.Point2 = p1.Clone() as Vector2;
				temp.Point3 = p2.Clone() as Vector2;
				T.Add(temp);
				temp = new Triangle2D();
				temp.Point1 = new Vector2();
				temp.Point2 = new Vector2();
				temp.Point3 = new Vector2();
			}

			// Moves both points up to the top-right corner at y = H-tf; the arc center lands at
			// H-tf-r, and the cosine term is added so the arc runs from the flange underside down
			// to the web.
			Center.Y += GetValue(Measurements, "H") - 2 * GetValue(Measurements, "tf");
			RCircCenter.Y += GetValue(Measurements, "H") - 2 * GetValue(Measurements, "tf") - 2 * GetValue(Measurements, "r");
			for (int i = 1; i <= Prec; i++) {
				Vector2 p1 = new Vector2();
				p1.X = RCircCenter.X - GetValue(Measurements, "r") * Math.Sin((i - 1) * Math.PI / (2 * Prec));
				p1.Y = RCircCenter.Y + GetValue(Measurements, "r") * Math.Cos((i - 1) * Math.PI / (2 * Prec));

				Vector2 p2 = new Vector2();
				p2.X = RCircCenter.X - GetValue(Measurements, "r") * Math.Sin((i) * Math.PI / (2 * Prec));
				p2.Y = RCircCenter.Y + GetValue(Measurements, "r") * Math.Cos((i) * Math.PI / (2 * Prec));

				temp.Point1 = Center.Clone() as Vector2;
				temp.Point2 = p1.Clone() as Vector2;
				temp.Point3 = p2.Clone() as Vector2;
				T.Add(temp);
				temp = new Triangle2D();
				temp.Point1 = new Vector2();
				temp.Point2 = new Vector2();
				temp.Point3 = new Vector2();
			}

			// Shifts back to the left web face for the top-left corner; every update here is
			// relative to the previous loop, so reordering the four loops would misplace the
			// fillets.
			Center.X -= GetValue(Measurements, "tw");
			RCircCenter.X -= 2 * GetValue(Measurements, "r") + GetValue(Measurements, "tw");
			for (int i = 1; i <= Prec; i++) {
				Vector2 p1 = new Vector2();
				p1.X = RCircCenter.X + GetValue(Measurements, "r") * Math.Sin((i - 1) * Math.PI / (2 * Prec));
				p1.Y = RCircCenter.Y + GetValue(Measurements, "r") * Math.Cos((i - 1) * Math.PI / (2 * Prec));

				Vector2 p2 = new Vector2();
				p2.X = RCircCenter.X + GetValue(Measurements, "r") * Math.Sin((i) * Math.PI / (2 * Prec));
				p2.Y = RCircCenter.Y + GetValue(Measurements, "r") * Math.Cos((i) * Math.PI / (2 * Prec));

				temp.Point1 = Center.Clone() as Vector2;
				temp.Point2 = p1.Clone() as Vector2;
				temp.Point3 = p2.Clone() as Vector2;
				T.Add(temp);
				temp = new Triangle2D();
				temp.Point1 = new Vector2();
				temp.Point2 = new Vector2();
				temp.Point3 = new Vector2();
			}


			return T;
		}
	}
}
