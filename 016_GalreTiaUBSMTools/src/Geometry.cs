/*
 * Geometric helpers for the UBSM model: cubic Bezier evaluation, bar reference points and the
 * oriented boxes built from them, angle wrapping, polar-to-Cartesian conversion, and moves between
 * global and local frames, including rotations about an axis. The bounding box methods call
 * TryGetReferencePoint once per bar end and combine the two result codes. They build a box along
 * the bar's local axes only after both succeed. IsPointInsideBoundingBox rebuilds a frame from the
 * box edges and uses the list Transform to express the point in it. Both rotation overloads share
 * one axis-angle matrix.
 */
using System.Collections.Generic;

namespace GalreTia.UBSM.Tools
{
	using Math;
	using Physical.Geometry;
	using General;

	public static class Geometry
	{
		public const double HalfPi = System.Math.PI / 2.0;
		public const double TwicePi = System.Math.PI * 2.0;
		/// <summary>
		/// Tolerance used by AsPositiveWrappedAngle to decide whether a slightly negative angle
		/// counts as zero.
		/// </summary>
		private const double TolAngleRad = 1e-7;

		/// <summary>
		/// Determines reference point under assumption that object has infinite stiffness
		/// </summary>
		public static Vector3 DetermineReferencePoint(double ax, double ay, double az)
		{
			// n is the squared length, so the result is a/|a|^2. For example, (2,0,0) gives n=4
			// and the point (0.5,0,0).
			double n = ax * ax + ay * ay + az * az;
			return new Vector3 { X = ax / n, Y = ay / n, Z = az / n };
		}

		public static Vector2 GetPoint(this BezierCurve2D b, float t)
		{
			// Cubic Bernstein form. At t=0.5 the weights are 1/8, 3/8, 3/8, 1/8 for begin, begin
			// control, end control and end point.
			var p = System.Math.Pow((1 - t), 3) * b.BeginPoint.ToMath() + 
					3 * t * System.Math.Pow((1 - t), 2) * b.BeginControlPoint.ToMath() +
					3 * System.Math.Pow(t, 2) * (1 - t) * b.EndControlPoint.ToMath() +
					System.Math.Pow((t), 3) * b.EndPoint.ToMath();

			return p.ToUBSM();
		}

		#region Bar end reference location computation

		public static void TryGetReferencePoint(BarPosition position, BarCardinalPoint cardinalPoint, CoordinateSystem lcs, bool mirroredAroundZ, SectionInfo info, ModelMaterialsInfo matInfo, List<GuidMapItem> materialOverrides, AnalysisStandards standards, out Sections.Result result, out GalreTia.Math.LinAlg.Vector3 refPoint)
		{
			var x = lcs.X.ToMath();
			var y = lcs.Y.ToMath();
			var z = lcs.Z.ToMath();

			// The start value is the bar end location plus the global offset. The local offset is
			// then added along the local x, y and z axes.
			refPoint = position.Location.ToMath() + position.Eccentricity.GlobalOffset.ToMath();
			refPoint += position.Eccentricity.LocalOffset.X * x + position.Eccentricity.LocalOffset.Y * y + position.Eccentricity.LocalOffset.Z * z;

			UBSM.Math.Vector2 refLoc;
			// refLoc is the cardinal point in section coordinates: its X maps to local y and its Y
			// to local z. If the lookup fails, refPoint keeps only the location and offsets.
			info.TryGetCardinalPoint(cardinalPoint, matInfo, materialOverrides, standards, out result, out refLoc);

			// temporarily flip around if mirrored
			if (result == Sections.Result.SUCCESS)
			{
				if (mirroredAroundZ)
				{
					// Only the centroid and the four in-line-with-centroid points have their
					// lateral coordinate negated when the section is mirrored.
					if (cardinalPoint == BarCardinalPoint.GeometricCentroid || cardinalPoint == BarCardinalPoint.TopInLineGC || cardinalPoint == BarCardinalPoint.BottomInLineGC || cardinalPoint == BarCardinalPoint.LeftInLineGC || cardinalPoint == BarCardinalPoint.RightInLineGC)
						refLoc.X = -refLoc.X;
				}
				// Subtracting the cardinal point offset places the section so that this point
				// falls on the offset location. For example, refLoc (0.1, 0.2) moves refPoint -0.1
				// along y and -0.2 along z.
				refPoint -= refLoc.X * y + refLoc.Y * z;
			}
		}

		/// <summary>
		/// Same computation as the overload above, but with location, offsets and an analysis
		/// cardinal point passed separately.
		/// </summary>
		public static void TryGetReferencePoint(Vector3 location, Vector3 globalOffset, Vector3 localOffset, bool mirroredAroundZ, Analysis.Geometry.BarCardinalPoint cardinalPoint, CoordinateSystem lcs, SectionInfo info, ModelMaterialsInfo matInfo, List<GuidMapItem> materialOverrides, AnalysisStandards standards, out Sections.Result result, out GalreTia.Math.LinAlg.Vector3 refPoint)
		{
			var x = lcs.X.ToMath();
			var y = lcs.Y.ToMath();
			var z = lcs.Z.ToMath();

			refPoint = location.ToMath() + globalOffset.ToMath();
			refPoint += localOffset.X * x + localOffset.Y * y + localOffset.Z * z;

			UBSM.Math.Vector2 refLoc;
			info.TryGetCardinalPoint(cardinalPoint, matInfo, materialOverrides, standards, out result, out refLoc);

			// temporarily flip around if mirrored
			if (result == Sections.Result.SUCCESS)
			{
				// Negates the lateral coordinate for the same points as the overload above: the
				// centroid and CT, CB, CL, CR (TopInLineGC, BottomInLineGC, LeftInLineGC, RightInLineGC
				// there). The analysis enum has no points in line with the centroid; its points on the
				// centre lines are TopCentre, BottomCentre, MidDepthLeft and MidDepthRight.
				if (mirroredAroundZ && (cardinalPoint == Analysis.Geometry.BarCardinalPoint.GeometricCentroid || cardinalPoint == Analysis.Geometry.BarCardinalPoint.TopCentre || cardinalPoint == Analysis.Geometry.BarCardinalPoint.BottomCentre || cardinalPoint == Analysis.Geometry.BarCardinalPoint.MidDepthLeft || cardinalPoint == Analysis.Geometry.BarCardinalPoint.MidDepthRight))
					refLoc.X = -refLoc.X;
				refPoint -= refLoc.X * y + refLoc.Y * z;
			}
		}

		#endregion

		#region Bounding box

		public static void TryDetermineBoundingBox(this Bar bar, SectionInfo info, ModelMaterialsInfo matInfo, AnalysisStandards standards, out GalreTia.Math.Geometry.OrientedBoundingBox3D boundingBox, out Sections.Result result)
		{
			boundingBox = null;

			double w = info.Width;
			double h = info.Height;
			var x = bar.LocalCS.X.ToMath();
			var y = bar.LocalCS.Y.ToMath();
			var z = bar.LocalCS.Z.ToMath();
			// wv and hv are half the section width along local y and half the height along local
			// z.
			var wv = 0.5 * w * y;
			var hv = 0.5 * h * z;

			result = Sections.Result.SUCCESS;

			Sections.Result r;
			GalreTia.Math.LinAlg.Vector3 pb;
			Geometry.TryGetReferencePoint(bar.Begin, bar.CardinalPoint, bar.LocalCS, bar.SectionMirroredAroundZAxis, info, matInfo, bar.MaterialOverrides, standards, out r, out pb);
			// The results of both ends are combined with |, so the box is built only if both
			// lookups succeed; otherwise boundingBox stays null.
			result = result | r;
			GalreTia.Math.LinAlg.Vector3 pe;
			Geometry.TryGetReferencePoint(bar.End, bar.CardinalPoint, bar.LocalCS, bar.SectionMirroredAroundZAxis, info, matInfo, bar.MaterialOverrides, standards, out r, out pe);
			result = result | r;

			if (result == Sections.Result.SUCCESS)
			{
				var vertices = new List<GalreTia.Math.LinAlg.Vector3>();
				// The begin point shifted by minus the half sizes and the end point shifted by
				// plus them are the two corners the box is spanned from.
				vertices.Add(pb - wv - hv);
				vertices.Add(pe + wv + hv);
				boundingBox = new GalreTia.Math.Geometry.OrientedBoundingBox3D(x, y, z, vertices);
			}
		}

		/// <summary>
		/// Works like the overload above, but takes the end locations as arguments and reads each
		/// end's own cardinal point and offsets.
		/// </summary>
		public static void TryDetermineBoundingBox(this Analysis.Geometry.Bar bar, SectionInfo info, Vector3 beginLocation, Vector3 endLocation, ModelMaterialsInfo matInfo, AnalysisStandards standards, out GalreTia.Math.Geometry.OrientedBoundingBox3D boundingBox, out Sections.Result result)
		{
			boundingBox = null;

			double w = info.Width;
			double h = info.Height;
			var x = bar.LocalCS.X.ToMath();
			var y = bar.LocalCS.Y.ToMath();
			var z = bar.LocalCS.Z.ToMath();
			var wv = 0.5 * w * y;
			var hv = 0.5 * h * z;
			
			// the result
			result = Sections.Result.SUCCESS;

			Sections.Result r;
			GalreTia.Math.LinAlg.Vector3 pbl;
			Geometry.TryGetReferencePoint(beginLocation, bar.Begin.GlobalOffset, bar.Begin.LocalOffset, bar.SectionMirroredAroundZAxis, bar.Begin.CardinalPoint, bar.LocalCS, info, matInfo, bar.MaterialOverrides, standards, out r, out pbl);
			// As in the other overload, a failure at either end leaves boundingBox null.
			result = result | r;
			GalreTia.Math.LinAlg.Vector3 pel;
			Geometry.TryGetReferencePoint(endLocation, bar.End.GlobalOffset, bar.End.LocalOffset, bar.SectionMirroredAroundZAxis, bar.End.CardinalPoint, bar.LocalCS, info, matInfo, bar.MaterialOverrides, standards, out r, out pel);
			result = result | r;
			if (result == Sections.Result.SUCCESS)
			{
				var vertices = new List<GalreTia.Math.LinAlg.Vector3>();
				vertices.Add(pbl - wv - hv);
				vertices.Add(pel + wv + hv);
				boundingBox = new GalreTia.Math.Geometry.OrientedBoundingBox3D(x, y, z, vertices);
			}
		}

		public static GalreTia.Math.Geometry.OrientedBoundingBox3D DetermineAnalysisPlateBoundingBox(this Math.CoordinateSystem localCoordinateSystem, List<GalreTia.Math.LinAlg.Vector3> vertices, double thickness)
		{
			var x = localCoordinateSystem.X.ToMath();
			var y = localCoordinateSystem.Y.ToMath();
			var z = localCoordinateSystem.Z.ToMath();
			// vertices must not be empty, because the List indexer throws on index 0 otherwise.
			var p = vertices[0];
			// Thickness is added as two points half a thickness either side of the first vertex,
			// along local y.
			var thicknessVec = 0.5 * thickness * y;
			var v = new List<GalreTia.Math.LinAlg.Vector3>(vertices);
			v.Add(p + thicknessVec);
			v.Add(p - thicknessVec);
			return new GalreTia.Math.Geometry.OrientedBoundingBox3D(x, y, z, v);
		}

		public static bool IsPointInsideBoundingBox(Vector3 v, GalreTia.Math.Geometry.OrientedBoundingBox3D bb)
		{
			// a, b and c are the box edge lengths, and they also serve as divisors to turn the
			// edges into unit axes.
			double a = (bb.FrontSideBottomLeftPoint - bb.BackSideBottomLeftPoint).Norm;
			double b = (bb.FrontSideBottomLeftPoint - bb.FrontSideBottomRightPoint).Norm;
			double c = (bb.FrontSideTopLeftPoint - bb.FrontSideBottomLeftPoint).Norm;
			var lcs = new Math.CoordinateSystem { X = ((bb.FrontSideBottomLeftPoint - bb.BackSideBottomLeftPoint) /a).ToUBSM(), 
												  Y = ((bb.FrontSideBottomLeftPoint - bb.FrontSideBottomRightPoint) / b).ToUBSM(), 
												  Z = ((bb.FrontSideTopLeftPoint - bb.FrontSideBottomLeftPoint) /c).ToUBSM() };
			var p = bb.Center;

			var l = new List<Math.Vector3>();
			l.Add(v);
			// The point is expressed in a frame centred on the box, so the test compares each
			// coordinate against half an edge.
			var t = Transform(l, p.ToUBSM(), lcs);
			var r = t[0];

			// The inequalities are strict, so a point lying exactly on a face counts as outside.
			return r.X > -a / 2 && r.X < a / 2 && r.Y > -b / 2 && r.Y < b / 2 && r.Z > -c / 2 && r.Z < c / 2;
		}

		#endregion

		#region Conversions

		public static Vector2 GetCartesianPositionInXZLocalPlane(Math.CoordinateSystemType coordinateSystem, Vector2 position)
		{
			switch (coordinateSystem)
			{
				case Math.CoordinateSystemType.Cartesian :
				default :
					// Cartesian and any unknown type return the input unchanged.
					return position;
				case Math.CoordinateSystemType.Polar :
					var r = position.X;
					var theta = position.Y;
					var cosTheta = System.Math.Cos(theta);
					var sinTheta = System.Math.Sin(theta);
					// The angle is measured from the second axis. r=2 with theta=pi/2 gives about
					// (2, 0).
					return new Vector2 { X = r * sinTheta, Y = r * cosTheta };
			}
		}

		public static double WrapAngle(this double angleRad)
		{
			// C# % keeps the sign of the dividend. 7 becomes about 0.717, but -1 stays -1.
			return angleRad % TwicePi;
		}

		public static double AsPositiveWrappedAngle(this double angleRad)
		{
			double a = angleRad.WrapAngle();
			// Negative angles beyond the tolerance are moved up by 2*pi, so -1 becomes about
			// 5.283. Values between -1e-7 and 0 are clamped to 0.
			if (a < -TolAngleRad)
				a += TwicePi;
			return (a < 0.0 ? 0.0 : a);
		}
		#endregion

		#region Transformation

		/// <summary>
		/// Transform a point from local to global coordinates and vice versa
		/// </summary>
		/// <param name="input">A point that needs to be transformed</param>
		/// <param name="lcsOrigin">The Origin of the local CS</param>
		/// <param name="lcs">The local CS</param>
		/// <param name="fromGCStoLCS">When true, performs a transformation from global to local CS, when false vice-versa</param>
		public static Vector3 Transform(Vector3 input, Vector3 lcsOrigin, CoordinateSystem lcs, bool fromGCStoLCS = true)
		{
			var inputlist = new List<Vector3>();
			inputlist.Add(input);
			// Wraps the point in a one-item list and reuses the list overload.
			return Transform(inputlist, lcsOrigin, lcs, fromGCStoLCS)[0];
		}

		/// <summary>
		/// Transform a list of points from local to global coordinates and vice versa
		/// </summary>
		/// <param name="input">A list of points that needs to be transformed</param>
		/// <param name="lcsOrigin">The Origin of the local CS</param>
		/// <param name="lcs">The local CS</param>
		/// <param name="fromGCStoLCS">When true, performs a transformation from global to local CS, when false vice-versa</param>
		public static List<Vector3> Transform(List<Vector3> input, Vector3 lcsOrigin, CoordinateSystem lcs, bool fromGCStoLCS = true)
		{
			var res = new List<Vector3>(input.Count);
			// An empty input gives an empty list.
			if (input.Count > 0)
			{
				// transformation matrix 
				var T = new GalreTia.Math.LinAlg.DenseMatrix(3);
				// Global to local puts the axes in the rows of T, and local to global puts them in
				// the columns. The two directions are inverses only when the three axes are
				// orthonormal.
				if (fromGCStoLCS)
					for (int i = 0; i < 3; i++)
					{
						T[0, i] = lcs.X[i];
						T[1, i] = lcs.Y[i];
						T[2, i] = lcs.Z[i];
					}
				else
					for (int j = 0; j < 3; j++)
					{
						T[j, 0] = lcs.X[j];
						T[j, 1] = lcs.Y[j];
						T[j, 2] = lcs.Z[j];
					}

				var org = lcsOrigin.ToMath();
				
				if (fromGCStoLCS)
					foreach (var p in input)
					{
						// The origin is subtracted before rotating into local axes. In the other
						// direction it is added after rotating back.
						var ll = T * (p.ToMath() - org);
						res.Add(new UBSM.Math.Vector3 { X = ll[0], Y = ll[1], Z = ll[2] });
					}
				else
					foreach (var p in input)
					{
						var vv = T * p.ToMath() + org;
						res.Add(new UBSM.Math.Vector3 { X = vv[0], Y = vv[1], Z = vv[2] });
					}
			}
			return res;
		}

		/// <summary>
		/// Rotates a vector around an arbitrary axis
		/// </summary>
		/// <param name="v">Vector to be rotated</param>
		/// <param name="rotationaxis">Rotationaxis around which the vector will rotate</param>
		/// <param name="alpha">Rotationangle</param>
		public static Vector3 Transform(Vector3 v, Vector3 rotationaxis, double alpha)
		{
			var result = (Vector3)v.Clone();

			var T = GetTransformationMatrix(rotationaxis, alpha);
			var vr = T * v.ToMath();
			// The rotated vector is normalized, so the result has unit length whatever the length
			// of v.
			vr.Normalize();

			result = new Vector3 { X = vr[0], Y = vr[1], Z = vr[2] };
			return result;
		}

		/// <summary>
		/// Rotates a coordinatesystem around a rotationaxis
		/// </summary>
		/// <param name="cs">Coordinatesystem to be rotated</param>
		/// <param name="rotationaxis">Rotationaxis around which the coordinatesystem will be rotated</param>
		/// <param name="alpha">Rotation angle</param>
		public static CoordinateSystem Transform(CoordinateSystem cs, Vector3 rotationaxis, double alpha)
		{
			// The clone's three axes are replaced by their rotated, normalized versions.
			var result = (CoordinateSystem)cs.Clone();

			var T = GetTransformationMatrix(rotationaxis, alpha);
			var xr = T * result.X.ToMath();
			var yr = T * result.Y.ToMath();
			var zr = T * result.Z.ToMath();
			xr.Normalize();
			yr.Normalize();
			zr.Normalize();

			result.X = new Vector3 { X = xr[0], Y = xr[1], Z = xr[2] };
			result.Y = new Vector3 { X = yr[0], Y = yr[1], Z = yr[2] };
			result.Z = new Vector3 { X = zr[0], Y = zr[1], Z = zr[2] };

			return result;
		}

		private static GalreTia.Math.LinAlg.DenseMatrix GetTransformationMatrix(Vector3 rotationaxis, double alpha)
		{
			// Axis-angle rotation matrix. It is a pure rotation by alpha only when rotationaxis
			// has unit length. alpha=0 gives the identity.
			var cosalpha = System.Math.Cos(alpha);
			var sinalpha = System.Math.Sin(alpha);
			var coscomp = 1 - cosalpha;

			var T = new GalreTia.Math.LinAlg.DenseMatrix(3);
			T[0, 0] = cosalpha + rotationaxis.X * rotationaxis.X * coscomp;
			T[0, 1] = rotationaxis.X * rotationaxis.Y * coscomp - rotationaxis.Z * sinalpha;
			T[0, 2] = rotationaxis.X * rotationaxis.Z * coscomp + rotationaxis.Y * sinalpha;
			T[1, 0] = rotationaxis.Y * rotationaxis.X * coscomp + rotationaxis.Z * sinalpha;
			T[1, 1] = cosalpha + rotationaxis.Y * rotationaxis.Y * coscomp;
			T[1, 2] = rotationaxis.Y * rotationaxis.Z * coscomp - rotationaxis.X * sinalpha;
			T[2, 0] = rotationaxis.Z * rotationaxis.X * coscomp - rotationaxis.Y * sinalpha;
			T[2, 1] = rotationaxis.Z * rotationaxis.Y * coscomp + rotationaxis.X * sinalpha;
			T[2, 2] = cosalpha + rotationaxis.Z * rotationaxis.Z * coscomp;

			return T;
		}

		#endregion
	}
}
