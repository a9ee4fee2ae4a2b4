/*
 * Fits a natural cubic spline through a series of (x, y) nodes and evaluates it.
 * TCubicSpline.Refresh works out the second derivative at every node by solving a tridiagonal
 * linear system, with the second derivative held at zero at both end nodes. It then expands each
 * interval's curve into ordinary polynomial coefficients and stores them as one TCubicSplinePart
 * per interval. Value picks the interval that contains x and asks that part for its polynomial
 * value. Every intermediate result is checked, and a NaN or infinity throws OverflowException.
 */
using System;
using Borland.Delphi;
using GalreTia;

namespace GalreTia
{
	[Borland.Delphi.TUnitNameAttribute("GalreTia.BSpline")]
	public partial class TCubicSplinePart
	{
		// TCUBICSPLINEPART METHODS
		public double A;

		public double B;

		public double C;

		public double D;

		/// <summary>
		/// The four coefficients are stored so that Value returns A·x³ + B·x² + C·x + D, with x
		/// given in the same absolute units as the node x values.
		/// </summary>
		public TCubicSplinePart (System.Double a, System.Double b, System.Double c, System.Double d) :
			base()
		{
			A = a;
			B = b;
			C = c;
			D = d;
		}

		/// <summary>
		/// The polynomial is evaluated once for the finiteness check and again for the result. A
		/// NaN or infinite value throws OverflowException instead of being returned.
		/// </summary>
		public double Value(System.Double x)
		{
			double Result;
			Result = IsFinite(A * (x * x * x) + B * (x * x) + C * x + D)
				? A * (x * x * x) + B * (x * x) + C * x + D
				: throw new System.OverflowException();
			return Result;
		}

		/// <summary>
		/// TCubicSpline.Refresh calls this on each old part before it replaces that part.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free((Borland.Delphi.TObject) this);
		}

		public Borland.Delphi.TMetaclass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType((Borland.Delphi.TObject) this);
		}

		/// <summary>
		/// These class-level helpers and the instance helpers that follow all pass the class
		/// reference Self or this straight to TObjectHelper.
		/// </summary>
		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String ClassName(TCubicSplinePartClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool ClassNameIs(TCubicSplinePartClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaclass) Self, Name);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public Borland.Delphi.TMetaclass ClassParent(TCubicSplinePartClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Type ClassInfo(TCubicSplinePartClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool InheritsFrom(TCubicSplinePartClass Self, [Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
			Borland.Delphi.TMetaclass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaclass) Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Reflection.MemberInfo MethodAddress(TCubicSplinePartClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaclass) Self, AName);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String MethodName(TCubicSplinePartClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaclass) Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress((Borland.Delphi.TObject) this, AName);
		}

		public void Dispatch( ref /* UNTYPED */ object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch((Borland.Delphi.TObject) this, ref Message);
		}

		/// <summary>
		/// Returns false for NaN and for both infinities. Every computed value in this class is
		/// checked with it.
		/// </summary>
		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		/// <summary>
		/// Forces the class constructor of GalreTia.Units.BSpline to run before this type is first
		/// used.
		/// </summary>
		static TCubicSplinePart()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BSpline).TypeHandle);
		}
	}

	[Borland.Delphi.TUnitNameAttribute("GalreTia.BSpline")]
	public partial class TCubicSpline
	{
		// TCUBICSPLINE METHODS
		public Galretia.doublexy[] ListOfNodes;

		/// <summary>
		/// Holds one part per interval, so n nodes give n − 1 parts. Part i covers ListOfNodes[i]
		/// to ListOfNodes[i + 1].
		/// </summary>
		public GalreTia.TCubicSplinePart[] ListOfSplines;

		/// <summary>
		/// The caller's array reference is kept, not copied. If the nodes are changed later,
		/// Refresh must be called again before Value reflects the change.
		/// </summary>
		public TCubicSpline (Galretia.doublexy[] Nodes) :
			base()
		{
			ListOfNodes = Nodes;
			Refresh();
		}

		/// <summary>
		/// The search assumes that node x values ascend. Any x at or below the first interior node
		/// uses part 0, and any x beyond the second-to-last node uses the last part, so values
		/// outside the node range are extrapolated. For example, with nodes at x = 0, 1, 2, the
		/// value x = 1 uses part 0 and x = 1.5 uses part 1.
		/// </summary>
		public double Value(double x)
		{
			double Result;
			int i = 0;
			bool found = false;
			i = 0;
			// The loop stops at the last part even if no node bound has matched. This keeps i a
			// valid index into ListOfSplines.
			while (!found && !(i >= ListOfSplines.Length - 1))
			{
				if (x <= ListOfNodes[i + 1].x)
				{
					found = true;
				}
				else
				{
					i++;
				}
			}
			Result = ListOfSplines[i].Value(x);
			return Result;
		}

		/// <summary>
		/// For nodes (0,0), (1,1), (2,0): h = [1, 1], f = [1, −1], the single matrix entry is 4,
		/// the right side is −12, so g = [0, −3, 0]. Part 0 then becomes −0.5x³ + 1.5x, which gives
		/// 1 at x = 1.
		/// </summary>
		public void Refresh()
		{
			int i = 0;
			double bj1 = 0;
			double bj = 0;
			double cj = 0;
			double dj = 0;
			double[] h = default;
			double[] f = default;
			double[] g = default;
			GalreTia.Math.LinAlg.Vector vec1 = default;
			GalreTia.Math.LinAlg.Vector vec2 = default;
			GalreTia.Math.LinAlg.MatrixTriDiag A = default;
			double At = 0;
			double Bt = 0;
			double Ct = 0;
			double Dt = 0;
			// h and f have one entry per interval, and g has one entry per node.
			h = SetLength(h, ListOfNodes.Length - 1);
			f = SetLength(f, ListOfNodes.Length - 1);
			g = SetLength(g, ListOfNodes.Length);
			for (i = 0; i <= ListOfNodes.Length - 2; ++i)
			{
				// h[i] is the width of interval i and f[i] is its slope. Two nodes with the same x
				// make h[i] zero, so the slope becomes infinite or NaN and an OverflowException is
				// thrown.
				h[i] = IsFinite(ListOfNodes[i + 1].x - ListOfNodes[i].x)
					? ListOfNodes[i + 1].x - ListOfNodes[i].x
					: throw new System.OverflowException();
				f[i] = IsFinite(
						   (ListOfNodes[i + 1].y - ListOfNodes[i].y) / h[i])
					? (ListOfNodes[i + 1].y - ListOfNodes[i].y) / h[i]
					: throw new System.OverflowException();
			}
			// Both end nodes get zero second derivative (natural end conditions). Only the n − 2
			// interior values are unknowns.
			g[0] = 0;
			g[ListOfNodes.Length - 1] = 0;
			// Row i of this matrix belongs to interior node i + 1. Its diagonal is 2·(h[i] +
			// h[i+1]) and its neighbours are the adjacent interval widths.
			A = new GalreTia.Math.LinAlg.MatrixTriDiag(ListOfNodes.Length - 2);
			for (i = 0; i <= ListOfNodes.Length - 3; ++i)
			{
				// The first row has no sub-diagonal entry and the last row has no super-diagonal
				// entry, so no entry falls outside the matrix.
				if (i > 0)
				{
					A[i, i - 1] = h[i];
				}
				A[i, i] = IsFinite(2 * (h[i] + h[i + 1]))
					? 2 * (h[i] + h[i + 1])
					: throw new System.OverflowException();
				if (i < ListOfNodes.Length - 3)
				{
					A[i, i + 1] = h[i + 1];
				}
			}
			vec2 = new GalreTia.Math.LinAlg.Vector(ListOfNodes.Length - 2);
			for (i = 0; i <= ListOfNodes.Length - 3; ++i)
			{
				// The right-hand side is six times the change in slope across each interior node.
				vec2[i] = IsFinite(6 * (f[i + 1] - f[i]))
					? 6 * (f[i + 1] - f[i])
					: throw new System.OverflowException();
			}
			// The solution holds the interior second derivatives in order, and they are copied
			// into g[1] to g[n − 2].
			vec1 = A.Solve(vec2);
			for (i = 1; i <= ListOfNodes.Length - 2; ++i)
			{
				g[i] = vec1[i - 1];
			}
			// Old parts are freed before the array is resized. On the first call from the
			// constructor ListOfSplines is null, so this loop runs zero times.
			for (i = 0; i <= (ListOfSplines != null ? ListOfSplines.Length : 0) - 1; ++i)
			{
				ListOfSplines[i].Free();
				ListOfSplines[i] = null;
			}
			// Resizing carries over the nulled slots, and the loop below fills every one of them.
			this.ListOfSplines = SetLength(this.ListOfSplines, ListOfNodes.Length - 1);
			for (i = 0; i <= ListOfSplines.Length - 1; ++i)
			{
				// bj and bj1 are the left and right second derivatives divided by 6·h. cj and dj
				// are the coefficients of the linear terms (x − x_i) and (x_{i+1} − x).
				if (IsFinite(g[i + 1] / (6 * h[i])))
				{
					bj1 = g[i + 1] / (6 * h[i]);
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(g[i] / (6 * h[i])))
				{
					bj = g[i] / (6 * h[i]);
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(ListOfNodes[i + 1].y / h[i] - h[i] / 6 * g[i + 1]))
				{
					cj = ListOfNodes[i + 1].y / h[i] - h[i] / 6 * g[i + 1];
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(ListOfNodes[i].y / h[i] - h[i] / 6 * g[i]))
				{
					dj = ListOfNodes[i].y / h[i] - h[i] / 6 * g[i];
				}
				else
				{
					throw new System.OverflowException();
				}
				// This expands bj·(x_{i+1} − x)³ + bj1·(x − x_i)³ + cj·(x − x_i) + dj·(x_{i+1} −
				// x) into powers of x, giving the coefficients At, Bt, Ct and Dt.
				if (IsFinite(bj1 - bj))
				{
					At = bj1 - bj;
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(
						    3 * bj * ListOfNodes[i + 1].x - 3 * bj1 * ListOfNodes[i].x)
					)
				{
					Bt = 3 * bj * ListOfNodes[i + 1].x - 3 * bj1 * ListOfNodes[i].x;
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(
						    3 * ListOfNodes[i].x * ListOfNodes[i].x * bj1 -
						    3 * bj * ListOfNodes[i + 1].x * ListOfNodes[i + 1].x + cj -
						    dj))
				{
					Ct = 3 * ListOfNodes[i].x * ListOfNodes[i].x * bj1 -
					     3 * bj * ListOfNodes[i + 1].x * ListOfNodes[i + 1].x + cj -
					     dj;
				}
				else
				{
					throw new System.OverflowException();
				}
				if (IsFinite(
						    -bj1 * (ListOfNodes[i].x * ListOfNodes[i].x * ListOfNodes[i].x) +
						    bj * (ListOfNodes[i + 1].x * ListOfNodes[i + 1].x * ListOfNodes[i + 1].x) -
						    cj * ListOfNodes[i].x + dj * ListOfNodes[i + 1].x))
				{
					Dt = -bj1 * (ListOfNodes[i].x * ListOfNodes[i].x * ListOfNodes[i].x) +
					     bj * (ListOfNodes[i + 1].x * ListOfNodes[i + 1].x * ListOfNodes[i + 1].x) -
					     cj * ListOfNodes[i].x + dj * ListOfNodes[i + 1].x;
				}
				else
				{
					throw new System.OverflowException();
				}
				// Each part stores absolute-x coefficients, so it is evaluated at x directly and
				// not at an offset from the interval start.
				ListOfSplines[i] = new GalreTia.TCubicSplinePart(At, Bt, Ct, Dt);
			}
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free((Borland.Delphi.TObject) this);
		}

		public Borland.Delphi.TMetaclass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType((Borland.Delphi.TObject) this);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String ClassName(TCubicSplineClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool ClassNameIs(TCubicSplineClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaclass) Self, Name);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public Borland.Delphi.TMetaclass ClassParent(TCubicSplineClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Type ClassInfo(TCubicSplineClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaclass) Self);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public bool InheritsFrom(TCubicSplineClass Self, [Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
			Borland.Delphi.TMetaclass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaclass) Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.Reflection.MemberInfo MethodAddress(TCubicSplineClass Self, [System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaclass) Self, AName);
		}

		[Borland.Delphi.TMethodAttribute((uint) (4u))]
		static public System.String MethodName(TCubicSplineClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaclass) Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
			System.String AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress((Borland.Delphi.TObject) this, AName);
		}

		public void Dispatch( ref /* UNTYPED */ object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch((Borland.Delphi.TObject) this, ref Message);
		}

		static TCubicSpline()
		{
			/* Run class constructors */
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BSpline).TypeHandle);
		}

		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		/// <summary>
		/// Builds a new array of the given length, treating a negative length as 0, and copies over
		/// as many existing elements as fit. A null arr gives all default elements. For example, an
		/// old length of 3 and a new length of 5 copies 3 elements and leaves 2 defaults.
		/// </summary>
		private static T[] SetLength<T>(T[] arr, int length)
		{
			if (length < 0)
				length = 0;

			var newArr = new T[length];

			if (length > 0 && arr != null)
			{
				var copyLength = arr.Length;
				if (copyLength > length)
					copyLength = length;
				if (copyLength > 0)
					Array.Copy(arr, newArr, copyLength);
			}

			return newArr;
		}
	}
}
