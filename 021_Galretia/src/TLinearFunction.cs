/*
 * Evaluates a piecewise linear function from a point table. Below the first point and above the
 * last point it extends the end segments. Inside the table it uses the segment around x.
 */
using System;
using System.Runtime.CompilerServices;
using GalreTia.Units;
using Galretia;

namespace GalreTia
{
	public class TLinearFunction : TXYFunction
	{
		/// <summary>
		/// Point table that GetValue reads and SetData replaces.
		/// </summary>
		public TFunctionData data;

		public TLinearFunction(TFunctionData data) : base(data)
		{
		}

		public override double GetValue(double x)
		{
			int m;
			double result = 0.0;
			int count = data.Data != null ? data.Data.Length : 0;
			if (count >= 2) {
				m = count - 1;
				if (x < data.Data[0].x) {
					result = CheckFinite(data.Data[0].y + (data.Data[1].y - data.Data[0].y) / (data.Data[1].x - data.Data[0].x) * (x - data.Data[0].x));
				}
				else if (x > data.Data[m].x) {
					result = CheckFinite(data.Data[m - 1].y + (data.Data[m].y - data.Data[m - 1].y) / (data.Data[m].x - data.Data[m - 1].x) * (x - data.Data[m - 1].x));
				}
				else {
					// Inside the table the line through the two neighbouring points is used.
					int i = 0;
					// With points (0,0),(2,4),(4,0) and x=3 this loop stops at i=1, so the result
					// is 4 + (-4/2)*(3-2) = 2.
					while (i < m - 1 && x > data.Data[i + 1].x) {
						i++;
					}
					result = CheckFinite(data.Data[i].y + (data.Data[i + 1].y - data.Data[i].y) / (data.Data[i + 1].x - data.Data[i].x) * (x - data.Data[i].x));
				}
			}

			// With fewer than two points, the result is 0.
			return result;
		}

		private static double CheckFinite(double value)
		{
			// Two points with equal x divide by zero, so the result is infinite or NaN and ends up
			// here.
			if (double.IsNaN(value) || double.IsInfinity(value)) {
				throw new OverflowException();
			}

			return value;
		}

		public override void SetData(TFunctionData data)
		{
			this.data = data;
		}

		/// <summary>
		/// Makes sure the ThermalProperties type initializer has run before this class is used.
		/// </summary>
		static TLinearFunction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ThermalProperties).TypeHandle);
		}
	}
}
