using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// Props of a simple closed region in space, like sectional props of a polygon.
	/// </summary>
	/// <remarks>Based on an article @ http://www.engineersedge.com.</remarks>
	[Serializable]
	public class Region2DProps
	{
		#region Fields
		/// <summary>
		/// Threshold below which areas, coordinates and Ixy count as zero, so divisions by them are
		/// skipped.
		/// </summary>
		private static readonly double _SIGNIFICANT_DENOMINATOR = 1e-20;
		private double _area;
		private double _perimeter;
		private AboutAxisProps _xPropsAtGc;
		private AboutAxisProps _yPropsAtGc;
		private double _xyProductOfInertiaAtGc;
		private double _minimumSecondMomentAtGc;
		private double _maximumSecondMomentAtGc;
		private double _principalAxesRotationAngle;
		private double _torsionConstant;
		private double _warpingConstant;
		#endregion


		#region Properties
		/// <summary>
		/// Perimeter.
		/// </summary>
		public double Perimeter
		{
			get { return _perimeter; }
		}

		/// <summary>
		/// Sx at the gravity center.
		/// </summary>
		public double SxAtGc
		{
			get { return _xPropsAtGc.FirstMoment; }
		}

		/// <summary>
		/// Sy at the gravity center.
		/// </summary>
		public double SyAtGc
		{
			get { return _yPropsAtGc.FirstMoment; }
		}

		/// <summary>
		/// Ix at the gravity center.
		/// </summary>
		public double IxAtGc
		{
			get { return _xPropsAtGc.SecondMoment; }
		}

		/// <summary>
		/// Iy at the gravity center.
		/// </summary>
		public double IyAtGc
		{
			get { return _yPropsAtGc.SecondMoment; }
		}

		/// <summary>
		/// Ixy at the gravity center.
		/// </summary>
		public double IxyAtGc
		{
			get { return _xyProductOfInertiaAtGc; }
		}
		#endregion


		#region Methods

		/// <summary>
		/// Hazard. This should never be called!
		/// </summary>
		private Region2DProps()
		{
		}

		/// <summary>
		/// Calculate props of an arbitrary polygon.
		/// </summary>
		public Region2DProps(Polygon2D polygon, out double signedArea, out Vector2 gravityCenter)
		{
			// Created before the calculation so the property getters work even when it fails and
			// every value stays 0.
			_xPropsAtGc = new AboutAxisProps();
			_yPropsAtGc = new AboutAxisProps();

			// Calculate common polygon props.
			// WARNING: If the polygon is clockwise, resulting values will have the reversed sign!
			// WARNING: For the normal sectional properties to be valid, we need our polygon to
			// be closed without self intersections and with the gravity center at (0;0).
			bool got;
			double perimeter;
			double signedSx, signedSy, signedIx, signedIy, signedIxy;
			Vector2 min, max;
			TryGetPolygonProperties(polygon, out got, out signedArea, out perimeter, out signedSx, out signedSy,
				out signedIx, out signedIy, out signedIxy, out gravityCenter, out min, out max);
			// When the first pass fails (null, fewer than 3 points or near-zero area), every
			// property stays 0.
			if (got)
			{
				// Shift the polygon so it has the gravity center at 0,0.
				Polygon2D movedPoly = polygon.Clone() as Polygon2D;
				// The moments must be taken about the gravity center, so the copy is shifted until
				// its centroid is the origin.
				movedPoly.Translate(-gravityCenter);

				// Revert sign if needed.
				if (signedArea < 0.0)
				{
					// Reversing a clockwise copy makes the second pass give positive area and
					// inertias.
					movedPoly.Reverse();
				}

				// Redo the calculations on the moved points.
				double area, perim;
				Vector2 min2, max2, centroid;
				TryGetPolygonProperties(movedPoly, out got, out area, out perim, out signedSx, out signedSy,
					out signedIx, out signedIy, out signedIxy, out centroid, out min2, out max2);
				// The area and perimeter come from the first pass; the second pass supplies
				// moments about the centroid and the extremes measured from it.
				if (got)
				{
					_area = System.Math.Abs(signedArea);
					_perimeter = perimeter;
					_xPropsAtGc.FirstMoment = signedSx;
					_xPropsAtGc.SecondMoment = signedIx;
					_xPropsAtGc.RadiusOfGyration = RadiusOfGyration(_area, signedIx);
					// max2 and min2 are the extreme coordinates relative to the centroid, giving
					// the moduli for the positive and negative fibres.
					_xPropsAtGc.ElasticModulusPos = ElasticModulus(max2.Y, signedIx);
					_xPropsAtGc.ElasticModulusNeg = ElasticModulus(min2.Y, signedIx);
					_yPropsAtGc.FirstMoment = signedSy;
					_yPropsAtGc.SecondMoment = signedIy;
					_yPropsAtGc.RadiusOfGyration = RadiusOfGyration(_area, signedIy);
					_yPropsAtGc.ElasticModulusPos = ElasticModulus(max2.X, signedIy);
					_yPropsAtGc.ElasticModulusNeg = ElasticModulus(min2.X, signedIy);
					_xyProductOfInertiaAtGc = signedIxy;
					PrincipalAxesData(signedIx, signedIy, signedIxy, out _minimumSecondMomentAtGc,
						out _maximumSecondMomentAtGc, out _principalAxesRotationAngle);
				}
			}
		}

		/// <summary>
		/// Clone.
		/// </summary>
		public Region2DProps Clone()
		{
			Region2DProps aClone = new Region2DProps();

			aClone._area = _area;
			aClone._perimeter = _perimeter;
			aClone._xPropsAtGc = _xPropsAtGc.Clone();
			aClone._yPropsAtGc = _yPropsAtGc.Clone();
			aClone._xyProductOfInertiaAtGc = _xyProductOfInertiaAtGc;
			aClone._minimumSecondMomentAtGc = _minimumSecondMomentAtGc;
			aClone._maximumSecondMomentAtGc = _maximumSecondMomentAtGc;
			aClone._principalAxesRotationAngle = _principalAxesRotationAngle;
			aClone._torsionConstant = _torsionConstant;
			aClone._warpingConstant = _warpingConstant;

			return aClone;
		}

		/// <summary>
		/// Snaps values with magnitude up to 1e-12 to 0, so first moments about the centroid do not
		/// keep rounding noise.
		/// </summary>
		private static double GetSignificantValue(double value)
		{
			// Only factor out really small numbers.
			if (System.Math.Abs(value) > 1e-12)
			{
				return value;
			}
			return 0.0;
		}

		private static void TryGetPolygonProperties(Polygon2D polygon,
			out bool got,
			out double signedArea,
			out double perimeter,
			out double signedSx, out double signedSy,
			out double signedIx, out double signedIy,
			out double signedIxy,
			out Vector2 gravityCenter,
			out Vector2 min, out Vector2 max)
		{
			got = false;
			signedArea = 0.0;
			perimeter = 0.0;
			signedSx = 0.0;
			signedSy = 0.0;
			signedIx = 0.0;
			signedIy = 0.0;
			signedIxy = 0.0;

			gravityCenter = null;
			min = null;
			max = null;

			if (polygon != null)
			{
				// At least three points are needed; the last point closes onto the first, which
				// must not be repeated.
				if (polygon.PointsCount > 2)
				{
					// Loop through each pair of points that represent the line 
					// segments of the polygon to sum the respective moments.
					// The closing point should not be in the points list.
					double perimeterSum = 0.0;
					double areaSum = 0.0;
					double sxSum = 0.0;
					double sySum = 0.0;
					double ixSum = 0.0;
					double iySum = 0.0;
					double ixySum = 0.0;

					double px1, py1;
					// Starts from the last point so the first segment runs from the last point to
					// point 0 and closes the ring.
					polygon.GetPoint(polygon.PointsCount - 1, out px1, out py1);
					double xmin = px1;
					double ymin = py1;
					double xmax = px1;
					double ymax = py1;

					for (int i = 0; i < polygon.PointsCount; i++)
					{
						double px0 = px1;
						double py0 = py1;
						polygon.GetPoint(i, out px1, out py1);
						// Twice the signed area of the triangle formed by the origin and this
						// edge; every moment term is weighted by it.
						double cx = px0 * py1 - px1 * py0;

						// Polygon perimeter.
						double dx = px1 - px0;
						double dy = py1 - py0;
						perimeterSum += System.Math.Sqrt(dx * dx + dy * dy);

						areaSum += cx;
						sxSum += (px0 + px1) * cx;
						sySum += (py0 + py1) * cx;
						ixSum += (py0 * py0 + py0 * py1 + py1 * py1) * cx;
						iySum += (px0 * px0 + px0 * px1 + px1 * px1) * cx;
						// Ixy uses the weight 24 instead of 12, applied below.
						ixySum += (px0 * py1 + 2.0 * px0 * py0 + 2.0 * px1 * py1 + px1 * py0) * cx;

						// Calculate extreme points.
						xmin = System.Math.Min(xmin, px1);
						xmax = System.Math.Max(xmax, px1);

						ymin = System.Math.Min(ymin, py1);
						ymax = System.Math.Max(ymax, py1);
					}

					// Divide sums by 2, 6 and 12 to get moments.
					signedArea = 0.5 * areaSum;

					// A degenerate (collinear or empty) polygon leaves got false and the output
					// vectors null.
					if (System.Math.Abs(signedArea) > _SIGNIFICANT_DENOMINATOR)
					{
						perimeter = perimeterSum;
						signedSx = GetSignificantValue(sxSum / 6.0);
						signedSy = GetSignificantValue(sySum / 6.0);
						signedIx = GetSignificantValue(ixSum / 12.0);
						signedIy = GetSignificantValue(iySum / 12.0);
						signedIxy = GetSignificantValue(ixySum / 24.0);

						// The centroid is the first moment over the signed area; the signs cancel,
						// so winding does not move it.
						double xCoordOfGc = GetSignificantValue(signedSx / signedArea);
						double yCoordOfGc = GetSignificantValue(signedSy / signedArea);

						gravityCenter = new Vector2(xCoordOfGc, yCoordOfGc);
						min = new Vector2(xmin, ymin);
						max = new Vector2(xmax, ymax);
						got = true;
					}
				}
			}
		}

		/// <summary>
		/// The radius of gyration.
		/// </summary>
		public static double RadiusOfGyration(double area, double inertia)
		{
			// A near-zero area gives 0 instead of a division by zero.
			if (area > _SIGNIFICANT_DENOMINATOR)
			{
				return System.Math.Sqrt(inertia / area);
			}
			else
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Calculate elastic modulus.
		/// </summary>
		/// <param name="coordinate">Coordinate of the extreme point in considered direction.</param>
		/// <param name="inertia">Inertia of the region.</param>
		public static double ElasticModulus(double coordinate, double inertia)
		{
			// Uses the distance to the extreme fibre, so the modulus keeps the sign of the inertia
			// whichever side it is on.
			double divider = System.Math.Abs(coordinate);

			// Towards the gravity center: Make sure we don't divide by near zero.
			if (divider > _SIGNIFICANT_DENOMINATOR)
			{
				return inertia / divider;
			}
			else
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Calculate principal axes.
		/// </summary>
		/// <param name="principalAxesRotationAngleCounterclockwisePositive">Rotation of the principal axes coordinate system, in respect to the current one.</param>
		public static void PrincipalAxesData(double IxxAtGc, double IyyAtGc, double IxyAtGc,
			out double IminAtGc, out double ImaxAtGc, out double principalAxesRotationAngleCounterclockwisePositive)
		{
			// WARNING: Keep 0.5 in this order.
			double _average_of_iterms = 0.5 * (IxxAtGc + IyyAtGc);
			// Mohr's circle: the principal values are the center ± the radius R. Example: Ix=4,
			// Iy=2, Ixy=1 gives center 3, R=√2, Imin≈1.586, Imax≈4.414.
			double _diff_of_iterms = (IxxAtGc - IyyAtGc);
			double _half_diff_of_iterms = 0.5 * _diff_of_iterms;
			double _R = System.Math.Sqrt(_half_diff_of_iterms * _half_diff_of_iterms + IxyAtGc * IxyAtGc);
			double _IaPrime = _average_of_iterms + _R;
			double _IbPrime = _average_of_iterms - _R;

			// We wil return BigI min. and BigI max in the Min-Max order.
			IminAtGc = System.Math.Min(_IaPrime, _IbPrime);
			ImaxAtGc = System.Math.Max(_IaPrime, _IbPrime);

			// If IxyAtGc = 0 we don't move.
			if (System.Math.Abs(IxyAtGc) > _SIGNIFICANT_DENOMINATOR)
			{
				// With no significant product of inertia the axes are already principal, so the
				// angle is 0 and Atan2(0, ·) is never used.
				principalAxesRotationAngleCounterclockwisePositive = -0.5 * System.Math.Atan2(2.0 * IxyAtGc, _diff_of_iterms);
			}
			else
			{
				principalAxesRotationAngleCounterclockwisePositive = 0.0;
			}
		}

		/// <summary>
		/// Invert the sign of Sx at the gravity center.
		/// </summary>
		public void InvertSxAtGc()
		{
			// Only the stored first moment is negated; other values keep their sign.
			_xPropsAtGc.FirstMoment *= -1.0;
		}

		/// <summary>
		/// Invert the sign of Sy at the gravity center.
		/// </summary>
		public void InvertSyAtGc()
		{
			_yPropsAtGc.FirstMoment *= -1.0;
		}

		// Internal props.
		[Serializable]
		private class AboutAxisProps
		{
			/// <summary>
			/// First moment of area.
			/// </summary>
			internal double FirstMoment;

			/// <summary>
			/// Second moment of area.
			/// </summary>
			internal double SecondMoment;

			/// <summary>
			/// Sqrt (I / A)
			/// </summary>
			internal double RadiusOfGyration;

			/// <summary>
			/// I / y+
			/// </summary>
			internal double ElasticModulusPos;

			/// <summary>
			/// I / y-
			/// </summary>
			internal double ElasticModulusNeg;

			/// <summary>
			/// Wpl+
			/// </summary>
			internal double PlasticModulusPos;

			/// <summary>
			/// Wpl-
			/// </summary>
			internal double PlasticModulusNeg;

			/// <summary>
			/// ypl
			/// </summary>
			internal double PlasticNACoord;

			internal AboutAxisProps()
			{
			}

			/// <summary>
			/// Copies every field, so changes to the clone do not reach this instance.
			/// </summary>
			internal AboutAxisProps Clone()
			{
				AboutAxisProps anAaProps = new AboutAxisProps();

				anAaProps.FirstMoment = FirstMoment;
				anAaProps.SecondMoment = SecondMoment;
				anAaProps.RadiusOfGyration = RadiusOfGyration;
				anAaProps.ElasticModulusPos = ElasticModulusPos;
				anAaProps.ElasticModulusNeg = ElasticModulusNeg;
				anAaProps.PlasticModulusPos = PlasticModulusPos;
				anAaProps.PlasticModulusNeg = PlasticModulusNeg;
				anAaProps.PlasticNACoord = PlasticNACoord;

				return anAaProps;
			}
		}
		#endregion
	}
}
