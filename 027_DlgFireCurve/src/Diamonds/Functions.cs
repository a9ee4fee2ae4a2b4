// The main program's functions that 027's function dialogs edit: XY functions (a unit category for
// each axis pair, values as points) and a natural cubic spline through given nodes.
using System;
using System.Collections.Generic;

namespace Diamonds
{
	/// <summary>A named function given by its points (x ascending).</summary>
	public partial class TXYFunction
	{
		public string Name = "";
		double[] FX = new double[0], FY = new double[0];
		public double[] GetXValues() => (double[])FX.Clone();
		public double[] GetYValues() => (double[])FY.Clone();
		public void SetXValues(double[] Values) => FX = (double[])(Values ?? new double[0]).Clone();
		public void SetYValues(double[] Values) => FY = (double[])(Values ?? new double[0]).Clone();
		public void Assign(TXYFunction Source) { Name = Source.Name; FX = Source.GetXValues(); FY = Source.GetYValues(); }
		public TXYFunction Clone() { var f = new TXYFunction(); f.Assign(this); return f; }
	}

	/// <summary>The functions of one unit category (e.g. the support springs' force-displacement laws).</summary>
	public partial class TXYFunctionCollection
	{
		readonly List<TXYFunction> FItems = new List<TXYFunction>();
		public int Category;
		public int Count => FItems.Count;
		public TXYFunction this[int Index] { get => FItems[Index]; set => FItems[Index] = value; }
		public TXYFunction GetXYFunction(int Index) => FItems[Index];
		public void Add(TXYFunction Function) => FItems.Add(Function);
		public void Clear() => FItems.Clear();
		public TXYFunctionCollection Clone()
		{
			var c = new TXYFunctionCollection { Category = Category };
			foreach (var f in FItems) c.Add(f.Clone());
			return c;
		}
	}

	/// <summary>The natural cubic spline through nodes (each {x, y}, x ascending); constant outside them.</summary>
	public partial class TCubicSpline
	{
		readonly double[] X, Y, M;

		public TCubicSpline(double[][] nodes)
		{
			int n = nodes.Length;
			X = new double[n]; Y = new double[n]; M = new double[n];
			for (int i = 0; i < n; i++) { X[i] = nodes[i][0]; Y[i] = nodes[i][1]; }
			if (n < 3) return;
			// Second derivatives M (zero at both ends) from the tridiagonal system, by the Thomas algorithm.
			var c = new double[n]; var d = new double[n];
			for (int i = 1; i < n - 1; i++)
			{
				double h0 = X[i] - X[i - 1], h1 = X[i + 1] - X[i];
				double a = h0, b = 2 * (h0 + h1), cc = h1;
				double r = 6 * ((Y[i + 1] - Y[i]) / h1 - (Y[i] - Y[i - 1]) / h0);
				double den = b - a * c[i - 1];
				c[i] = cc / den;
				d[i] = (r - a * d[i - 1]) / den;
			}
			for (int i = n - 2; i >= 1; i--) M[i] = d[i] - c[i] * M[i + 1];
		}

		public double Value(double x)
		{
			int n = X.Length;
			if (n == 0) return 0;
			if (x <= X[0]) return Y[0];
			if (x >= X[n - 1]) return Y[n - 1];
			int k = 1;
			while (X[k] < x) k++;
			double h = X[k] - X[k - 1], A = (X[k] - x) / h, B = (x - X[k - 1]) / h;
			return A * Y[k - 1] + B * Y[k] + ((A * A * A - A) * M[k - 1] + (B * B * B - B) * M[k]) * h * h / 6;
		}
	}
}
