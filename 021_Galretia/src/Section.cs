/*
 * Tracks which groups of section results are finished, and computes for one triangle where a line
 * crosses it and the first moment of area on one side of that line. TSectionCalculationStatus
 * creates its four flag objects in its constructor and keeps them, so Reset and Assign only write
 * flags into those objects. CalculationComplete checks the flags against Option. TIntersectionData
 * does all its work in its constructor: it finds the edge crossings, then splits the triangle into
 * pieces summed by TriangleFirstMomentOfArea.
 */
namespace Galretia {
using System;
using System.Windows.Forms;
using Borland.Delphi;

	
	public class TSectionCalculationStatus {
		public ESectionCalculationOption Option;
		public TElasticYZStatus ElasticYZStatus;
		public TPlasticYZStatus PlasticYZStatus;
		public TElasticUVStatus ElasticUVStatus;
		public TPlasticUVStatus PlasticUVStatus;
		
		public TSectionCalculationStatus() {
			ElasticYZStatus = new TElasticYZStatus();
			PlasticYZStatus = new TPlasticYZStatus();
			ElasticUVStatus = new TElasticUVStatus();
			PlasticUVStatus = new TPlasticUVStatus();
		}
		
		/// <summary>
		/// The flags required depend on Option: All needs all fifteen, AllExceptLambdaUV needs all
		/// but LambdaULambdaV, and OnlyArea needs only Area. Any other Option value yields false.
		/// </summary>
		public bool CalculationComplete() {
			bool Result;
			switch(this.Option) {
				case ESectionCalculationOption.All :
				{
					Result = ((this.ElasticYZStatus.MaximumThickness && this.ElasticYZStatus.Area && this.ElasticYZStatus.SySz && this.ElasticYZStatus.YsZs && this.ElasticYZStatus.IyIzIyzAlpha && this.ElasticYZStatus.WyuWybWzrWzl && this.ElasticYZStatus.ItWtDIw && this.PlasticYZStatus.YplyzZplyz && this.PlasticYZStatus.WplyWplz && this.PlasticYZStatus.AvzAvy && this.ElasticUVStatus.IpsiIzeta && this.ElasticUVStatus.WzetauWzetabWpsiuWpsib && this.ElasticUVStatus.LambdaULambdaV && this.PlasticUVStatus.YplpsizetaZplpsizeta && this.PlasticUVStatus.WplpsiWplzeta));

				}
				break;
				case ESectionCalculationOption.OnlyArea :
				{
					Result = this.ElasticYZStatus.Area;

				}
				break;
				case ESectionCalculationOption.AllExceptLambdaUV :
				{
					Result = ((this.ElasticYZStatus.MaximumThickness && this.ElasticYZStatus.Area && this.ElasticYZStatus.SySz && this.ElasticYZStatus.YsZs && this.ElasticYZStatus.IyIzIyzAlpha && this.ElasticYZStatus.WyuWybWzrWzl && this.ElasticYZStatus.ItWtDIw && this.PlasticYZStatus.YplyzZplyz && this.PlasticYZStatus.WplyWplz && this.PlasticYZStatus.AvzAvy && this.ElasticUVStatus.IpsiIzeta && this.ElasticUVStatus.WzetauWzetabWpsiuWpsib && this.PlasticUVStatus.YplpsizetaZplpsizeta && this.PlasticUVStatus.WplpsiWplzeta));

				}
				break;
				default :
				{
					Result = false;
				}
				break;
			}
			return Result;
		}
		
		/// <summary>
		/// Clears all fifteen flags but leaves Option unchanged, so the same completion test
		/// applies after a reset.
		/// </summary>
		public void Reset() {
			this.ElasticYZStatus.MaximumThickness = false;
			this.ElasticYZStatus.Area = false;
			this.ElasticYZStatus.SySz = false;
			this.ElasticYZStatus.YsZs = false;
			this.ElasticYZStatus.IyIzIyzAlpha = false;
			this.ElasticYZStatus.WyuWybWzrWzl = false;
			this.ElasticYZStatus.ItWtDIw = false;
			this.PlasticYZStatus.YplyzZplyz = false;
			this.PlasticYZStatus.WplyWplz = false;
			this.PlasticYZStatus.AvzAvy = false;
			this.ElasticUVStatus.IpsiIzeta = false;
			this.ElasticUVStatus.WzetauWzetabWpsiuWpsib = false;
			this.ElasticUVStatus.LambdaULambdaV = false;
			this.PlasticUVStatus.YplpsizetaZplpsizeta = false;
			this.PlasticUVStatus.WplpsiWplzeta = false;
		}
		
		/// <summary>
		/// Copies flag by flag into this object's own sub-objects, so the two instances share no
		/// status object afterward.
		/// </summary>
		public void Assign(TSectionCalculationStatus toCopy) {
			this.Option = toCopy.Option;
			this.ElasticYZStatus.MaximumThickness = toCopy.ElasticYZStatus.MaximumThickness;
			this.ElasticYZStatus.Area = toCopy.ElasticYZStatus.Area;
			this.ElasticYZStatus.SySz = toCopy.ElasticYZStatus.SySz;
			this.ElasticYZStatus.YsZs = toCopy.ElasticYZStatus.YsZs;
			this.ElasticYZStatus.IyIzIyzAlpha = toCopy.ElasticYZStatus.IyIzIyzAlpha;
			this.ElasticYZStatus.WyuWybWzrWzl = toCopy.ElasticYZStatus.WyuWybWzrWzl;
			this.ElasticYZStatus.ItWtDIw = toCopy.ElasticYZStatus.ItWtDIw;
			this.PlasticYZStatus.YplyzZplyz = toCopy.PlasticYZStatus.YplyzZplyz;
			this.PlasticYZStatus.WplyWplz = toCopy.PlasticYZStatus.WplyWplz;
			this.PlasticYZStatus.AvzAvy = toCopy.PlasticYZStatus.AvzAvy;
			this.ElasticUVStatus.IpsiIzeta = toCopy.ElasticUVStatus.IpsiIzeta;
			this.ElasticUVStatus.WzetauWzetabWpsiuWpsib = toCopy.ElasticUVStatus.WzetauWzetabWpsiuWpsib;
			this.ElasticUVStatus.LambdaULambdaV = toCopy.ElasticUVStatus.LambdaULambdaV;
			this.PlasticUVStatus.YplpsizetaZplpsizeta = toCopy.PlasticUVStatus.YplpsizetaZplpsizeta;
			this.PlasticUVStatus.WplpsiWplzeta = toCopy.PlasticUVStatus.WplpsiWplzeta;
		}
	}
	
	/// <summary>
	/// Area is the only flag that OnlyArea checks.
	/// </summary>
	public class TElasticYZStatus {
		public bool MaximumThickness;
		public bool Area;
		public bool SySz;
		public bool YsZs;
		public bool IyIzIyzAlpha;
		public bool WyuWybWzrWzl;
		public bool ItWtDIw;
	}
	
	public class TPlasticYZStatus {
		public bool YplyzZplyz;
		public bool WplyWplz;
		public bool AvzAvy;
	}
	
	/// <summary>
	/// LambdaULambdaV is the one flag that AllExceptLambdaUV skips.
	/// </summary>
	public class TElasticUVStatus {
		public bool IpsiIzeta;
		public bool WzetauWzetabWpsiuWpsib;
		public bool LambdaULambdaV;
	}
	
	public class TPlasticUVStatus {
		public bool YplpsizetaZplpsizeta;
		public bool WplpsiWplzeta;
	}
	
	/// <summary>
	/// Holds results for one triangle cut by the line through P along dir: Thickness is the cut's
	/// length inside the triangle, and S is the first moment of the pieces on the positive n side
	/// of P.
	/// </summary>
	public class TIntersectionData {
		public double Thickness;
		public double S;
		/// <summary>
		/// Index 0, 1 and 2 stand for edges S1→S2, S2→S3 and S3→S1. Points are stored even for
		/// edges that are not crossed.
		/// </summary>
		internal bool[] FIntersects = new bool[3];
		internal doublexy[] FIntersectionPoints = new doublexy[3];
		
		public TIntersectionData(TTriangle2D tr, doublexy P, doublexy dir, doublexy n) {
			int i;
			doublexy V1 = default(doublexy);
			doublexy V2 = default(doublexy);
			double Denominator;
			for (i = 0; i <= 2; ++i) {
				switch (i) {
					case 0 :
					{
						V1 = tr.S1;
						V2 = tr.S2;
					}
					break;
					case 1 :
					{
						V1 = tr.S2;
						V2 = tr.S3;
					}
					break;
					case 2 :
					{
						V1 = tr.S3;
						V2 = tr.S1;
					}
					break;
				}
				doublexy V12;
				V12.x = V2.x - V1.x;
				V12.y = V2.y - V1.y;
				doublexy PV1;
				PV1.x = V1.x - P.x;
				PV1.y = V1.y - P.y;
				// Denominator is a 2D cross product of dir and the edge, and t solves V1 + t·V12 =
				// P + s·dir for the edge parameter. Near zero means parallel; t then keeps 1e15,
				// so the edge counts as not crossed.
				Denominator = dir.y * V12.x - dir.x * V12.y;
				double t = 1e15;
				if (System.Math.Abs(Denominator) > 1e-30)
				{
					t = (dir.x * PV1.y - dir.y * PV1.x) / Denominator;
				}
				// The start is inclusive and the end exclusive, so a line through a vertex marks
				// only the edge that starts there.
				this.FIntersects[i] = t >= 0.0 && t < 1.0;
				this.FIntersectionPoints[i].x = V1.x + t * V12.x;
				this.FIntersectionPoints[i].y = V1.y + t * V12.y;
			}
			// For example, take S1=(0,0), S2=(2,0), S3=(0,2), P=(0.5,0) and dir=(0,1). Edge 0
			// gives t=0.25 at (0.5,0), edge 1 gives t=0.75 at (0.5,1.5), and edge 2 is parallel.
			// The first branch runs, and Thickness is 1.5.
			if (this.FIntersects[0] && this.FIntersects[1])
			{
				this.Thickness = this.FIntersectionPoints[1].Distance(this.FIntersectionPoints[0]);
				// The cut leaves triangle S2,I0,I1 and quadrilateral S1,I0,I1,S3, split along
				// S3–I0. The three pieces cover the triangle, and each is tested for its side
				// separately.
				this.S = this.TriangleFirstMomentOfArea(tr.S1, this.FIntersectionPoints[0], tr.S3, P, n) + this.TriangleFirstMomentOfArea(tr.S3, this.FIntersectionPoints[0], this.FIntersectionPoints[1], P, n) + this.TriangleFirstMomentOfArea(tr.S2, this.FIntersectionPoints[1], this.FIntersectionPoints[0], P, n);
			}
			else if (this.FIntersects[0] && this.FIntersects[2])
			{
				this.Thickness = this.FIntersectionPoints[2].Distance(this.FIntersectionPoints[0]);
				// Here the corner cut off is S1,I0,I2, and the rest, I0,S2,S3,I2, is split along
				// I0–S3.
				this.S = this.TriangleFirstMomentOfArea(tr.S1, this.FIntersectionPoints[0], this.FIntersectionPoints[2], P, n) + this.TriangleFirstMomentOfArea(this.FIntersectionPoints[0], tr.S3, this.FIntersectionPoints[2], P, n) + this.TriangleFirstMomentOfArea(this.FIntersectionPoints[0], tr.S2, tr.S3, P, n);
			}
			else if (this.FIntersects[1] && this.FIntersects[2])
			{
				this.Thickness = this.FIntersectionPoints[2].Distance(this.FIntersectionPoints[1]);
				// Here the corner is S3,I2,I1, and the rest, S1,S2,I1,I2, is split along S1–I1.
				this.S = this.TriangleFirstMomentOfArea(tr.S3, this.FIntersectionPoints[2], this.FIntersectionPoints[1], P, n) + this.TriangleFirstMomentOfArea(this.FIntersectionPoints[2], tr.S1, this.FIntersectionPoints[1], P, n) + this.TriangleFirstMomentOfArea(tr.S1, tr.S2, this.FIntersectionPoints[1], P, n);
			}
			else
			{
				// Without two crossed edges there is no cut: either the line misses, or only one
				// edge is flagged at a vertex. The whole triangle then counts, or not, as one
				// piece.
				this.Thickness = 0.0;
				this.S = this.TriangleFirstMomentOfArea(tr.S1, tr.S2, tr.S3, P, n);
			}
		}
		
		public double TriangleFirstMomentOfArea(doublexy pA, doublexy pB, doublexy pC, doublexy pRef, doublexy n) {
			double Result = default(double);
			// (* returns the first moment of area of a given triangle A,B,C with respect to a reference point with respect to the *)
			// (* given axis *)
			double A;
			double Ds;
			doublexy R;
			doublexy Rref;
			// Shoelace area taken with Abs, so vertex order does not matter; for example,
			// (0,0),(2,0),(0,2) gives 2.
			A = System.Math.Abs(pA.x * (pB.y - pC.y) + pB.x * (pC.y - pA.y) + pC.x * (pA.y - pB.y)) * 0.5;

			R.x = (pA.x + pB.x + pC.x) / 3.0;
			R.y = (pA.y + pB.y + pC.y) / 3.0;

			// The lever arm is the centroid's projection on n, measured from the origin, while
			// pRef only decides whether the piece counts. With n=(1,0), the example's centroid
			// (2/3,2/3) gives 2/3·2 ≈ 1.33.
			Ds = R.InnerProduct(n);
			Rref = R - pRef;
			Result = 0.0;
			// A piece whose centroid lies on or behind the line through pRef perpendicular to n
			// contributes zero.
			if (n.InnerProduct(Rref) > 0.0)
			{
				Result = Ds * A;
			}

			return Result;
		}
	}
}
