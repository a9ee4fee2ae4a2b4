using System;

namespace Galretia
{
	/// <summary>The thermal properties a function of temperature is given for.</summary>
	public enum EThermalProperties { tpCapacity, tpConductivity }

	/// <summary>A boxed integer as the integer lists store their items.</summary>
	public struct wInteger
	{
		public int Value;
		public static implicit operator wInteger(int v) => new wInteger { Value = v };
		public static explicit operator int(wInteger v) => v.Value;
	}

	/// <summary>A boxed double as the double lists store their items.</summary>
	public struct wDouble
	{
		public double Value;
		public static implicit operator wDouble(double v) => new wDouble { Value = v };
		public static explicit operator double(wDouble v) => v.Value;
	}
}

namespace GalreTia.Units
{
	/// <summary>The unit GalreTia.ConcreteCover (TSectionConcreteCover).</summary>
	public sealed class ConcreteCover { }
}

namespace GalreTia.Units
{
	/// <summary>The unit GalreTia.BSpline (TCubicSpline, TCubicSplinePart).</summary>
	public sealed class BSpline { }
}

namespace GalreTia.Calculations.Units
{
	/// <summary>The unit GalreTia.Calculations.StainlessSteel.</summary>
	public sealed class StainlessSteel { }
}
