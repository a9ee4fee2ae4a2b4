using System;
using System.Linq;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// Generalized Bezier curve of arbitrary order n implemented that supports construction,
	/// getting intermediate points and splitting curves into smaller ones.
	/// The code is based on the bezier.js library.
	/// </summary>
	[Serializable]
	public class BezierCurve<Tvec> : ICurve, ICloneable
        where Tvec : IVector
	{
		/// <summary>
		/// Holds the caller's array as given, so changing an element through the indexer or the
		/// array changes this curve.
		/// </summary>
		private Tvec[] _points;
        public Tvec[] ControlPoints
        {
            get
            {
                return _points;
            }
            protected set
            {
                _points = value;
            }
        }

		public Tvec this[int index]
		{
			get { return _points[index]; }
			set { _points[index] = value; }
		}

		/// <summary>
		/// A curve with N+1 control points has order N, so two points give order 1, a straight
		/// line.
		/// </summary>
		public int Order
		{
			get
			{
				return _points.Length - 1;
			}
		}

		/// <summary>
		/// The length of the curve in units. Calculated in the ArcLength method.
		/// </summary>
		public double Length
		{
			get
			{
				// Recomputed on every read with the default 20 segments, so repeated reads cost
				// the full sampling each time.
				return ArcLength();
			}
		}

		internal BezierCurve() 
		{ }

		/// <summary>
		/// Initializes a Bezier instance with the given control points.
		/// </summary>
		/// <param name="cps">Array of control points, with the order of the curve N=cps.Length-1, with point cps[0] corresponding to the start point
		/// and cps[N] corresponding to the end point.</param>
		public BezierCurve(params Tvec[] cps)
		{
			// Fewer than two points would give order zero or less, which no method here handles.
			if (cps.Length < 2)
			{
				throw new ArgumentException("There should be at least 2 control points");
			}
			_points = cps;
		}

		/// <summary>
		/// Creates a deep copy of this BezierCurve.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			Tvec[] cpsClone = new Tvec[_points.Length];
			for (int i = 0; i < _points.Length; ++i)
			{
				cpsClone[i] = (Tvec)_points[i].Clone();
			}
			return new BezierCurve<Tvec>(cpsClone);
		}

		/// <summary>
		/// Returns the approximated length of the curve, calculated by computing the
		/// intermediate points on the curve and summing the distance between consecutive points.
		/// </summary>
		/// <param name="segments">The amount of intermediate points into which to subdivide
		/// the curve for the approximation.</param>
		/// <returns></returns>
		public double ArcLength(int segments = 20)
		{
			double sum = 0;
			// With segments = 20 the step is 0.05 and the points sampled are t = 0, 0.05, ..., 1.
			// A chord sum never exceeds the true length, and it gets closer as segments grows.
			// Zero segments gives an infinite step and a sum of 0.
			double step = 1.0 / segments;
			Tvec p1 = default(Tvec), p2 = default(Tvec);

			for (int i = 0; i < segments; i++)
			{
				// Reuses the previous end point so each point on the curve is computed only once.
				p1 = i == 0 ? IntermediatePoint(0) : p2;
				p2 = IntermediatePoint((i + 1) * step);
				sum += Distance(p1, p2);
			}
			return sum;
		}

		private double Distance(Tvec p1, Tvec p2)
		{
			double res = 0;
			for (int i_dim = 0; i_dim < p1.Rows; i_dim++)
			{
				res += (p1[i_dim] - p2[i_dim]) * (p1[i_dim] - p2[i_dim]);
			}
			return System.Math.Sqrt(res);
		}

		/// <summary>
		/// Returns a point on the Bezier curve given the normalized parameter t.
		/// </summary>
		/// <param name="t">Normalized parameter (from 0 to 1) for calculating the intermediate point</param>
		/// <returns></returns>
		public Tvec IntermediatePoint(double t)
		{
			if (t < 0 || t > 1)
			{
				throw new ArgumentOutOfRangeException("t must be in the interval [0..1]");
			}

			// Near the ends the stored end point itself is returned, not a copy, so a caller that
			// changes it changes the curve.
			if (t < 1e-12)
				return _points[0];
			if (t - 1.0 > -1e-12)
				return _points[_points.Length - 1];

			return IntermediatePointSmall(t, _points);
		}

		/// <summary>
		/// Recursive Bezier point calculation
		/// </summary>
		/// <param name="t"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		private Tvec IntermediatePointSmall(double t, Tvec[] p)
		{
			double mt = 1 - t;

			// Orders 1 to 3 use the closed Bernstein form. Higher orders use de Casteljau
			// recursion on the first N and last N points, which costs about 2^N calls.
			switch (p.Length)
			{
				case 2: return Add(Scale(p[0], mt), Scale(p[1], t));
				case 3: return Add(Add(Scale(p[0], mt * mt), Scale(p[1], 2 * t * mt)), Scale(p[2], t * t));
				case 4: return Add(Add(Scale(p[0], mt * mt * mt), Scale(p[1], 3 * mt * mt * t)),
								   (Add(Scale(p[2], 3 * mt * t * t), Scale(p[3], t * t * t))));
				default:
					Tvec[] p1 = new Tvec[p.Length - 1];
					Tvec[] p2 = new Tvec[p.Length - 1];
					for (int i = 0; i < p1.Length; i++)
					{
						p1[i] = p[i];
						p2[i] = p[i + 1];
					}
					return Add(Scale(IntermediatePointSmall(t, p1), mt), Scale(IntermediatePointSmall(t, p2), t));
			}
		}

		private Tvec Scale(Tvec v, double factor)
		{
			// Cloning gives a result with the same type and row count as v, so the Tvec cast
			// holds.
			Tvec res = (Tvec)v.Clone();
			for (int i = 0; i < res.Rows; i++)
			{
				res[i] = factor * v[i];
			}
			return res;
		}

		private Tvec Add(Tvec v1, Tvec v2)
		{
			Tvec res = (Tvec)v1.Clone();
			for (int k = 0; k < res.Rows; k++)
			{
				res[k] = v1[k] + v2[k];
			}
			return res;
		}

		/// <summary>
		/// Split a curve in two smaller ones, using the given relative location of the split point.
		/// </summary>
		/// <param name="tsplit">The normalized relative location on the curve of the split point.
		/// It has to be in the interval [0.001 - 0.999].</param>
		/// <returns></returns>
		public BezierCurve<Tvec>[] Split(double tsplit)
		{
			// Each split point is a weighted sum of neighbouring points, where t and 1 - t are the
			// weights. Each split[i] has one fewer point than split[i-1], and the last row holds
			// the single point on the curve at tsplit.
			if (tsplit < 1e-3 || tsplit > 0.999)
			{
				throw new System.ArgumentOutOfRangeException("Can only split in the interval [0.001,0.999]");
			}

			// Objects to return
			BezierCurve<Tvec>[] res = new BezierCurve<Tvec>[2];

			int order = Order;
			Tvec[][] split = new Tvec[order][];
			for (int i = 0; i < order; i++)
			{
				split[i] = new Tvec[order - i];
				for (int j = 0; j < order - i; j++)
				{
					if (i == 0)
					{
						split[i][j] = Add(Scale(_points[j], 1 - tsplit), Scale(_points[j + 1], tsplit));
					}
					else
					{
						split[i][j] = Add(Scale(split[i - 1][j], 1 - tsplit), Scale(split[i - 1][j + 1], tsplit));
					}
				}
			}

			Tvec[] Q = new Tvec[order + 1];
			// The first part takes the first entry of each row, from the start point down to the
			// split point. The second part takes the diagonal back up to the end point, so both
			// parts share the split point.
			Q[0] = _points[0];
			for (int m = 0; m < order; m++)
				Q[m + 1] = split[m][0];

			Tvec[] R = new Tvec[order + 1];
			for (int m = 0; m < order; m++)
				R[m] = split[split.Length - m - 1][m];
			R[order] = _points[_points.Length - 1];

			res[0] = new BezierCurve<Tvec>(Q);
			res[1] = new BezierCurve<Tvec>(R);

			return res;
		}

		/// <summary>
		/// Create a cubic spline fillet by giving three pairs of 2D coordinates and a radius, returning
		/// the spline pairs of points.
		/// Inspired by http://www.codeproject.com/Articles/31859/Draw-a-Smooth-Curve-through-a-Set-of-2D-Points-wit
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <param name="p3"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		public static BezierCurve<Vector2>
            CreateFillet(Vector2 p1, Vector2 p2, Vector2 p3,
                         double r)
		{
			// Unit directions from the corner p2 towards p1 and p3. Points that coincide with p2
			// give a zero length, and normalizing it fails.
			Vector2 a = p1 - p2;
			Vector2 b = p3 - p2;

			a.Normalize();
			b.Normalize();

			// The bisector direction, which points from the corner towards the fillet centre.
			// Collinear opposite legs make it zero.
			Vector2 weigths = a + b;

            Vector2 wat = weigths * a * a - weigths;

			double E = r / wat.Norm;

			Vector2 c = p2 + E * weigths;

            double segLen = a * (c - p2);

			Vector2 point11 = p2 + segLen * a;
			Vector2 point22 = p2 + segLen * b;

			// h sets how far the two inner control points sit from the tangent points, back along
			// each leg towards the corner.
			double h = 1.0 * segLen - 2.0 * (E - r / weigths.Norm);

			Vector2 control1 = point11 - h * a;
			Vector2 control2 = point22 - h * b;

            // The cubic runs from the tangent point on leg a to the one on leg b.
            return new BezierCurve<Vector2>(
                new Vector2[]{point11, control1, control2, point22});
		}
	}
}
