/*
 * Supplies trigonometric, power and angle helpers built on the Delphi system routines. Most
 * results pass through CheckFinite, which turns NaN or infinity into an OverflowException. The
 * sine and cosine helpers snap values near 0 and ±1 to those exact values, and CalcTan builds on
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using static Borland.Delphi.Units.System;

namespace Galretia.Units;
using Math = System.Math;

public sealed class MathTools
{
	private static double CheckFinite(double value)
	{
		if (double.IsNaN(value) || double.IsInfinity(value))
		{
			throw new OverflowException();
		}

		return value;
	}

	public static double CalcCos(double tempangle)
	{
		double CalcCosRet = default;
		CalcCosRet = Cos(tempangle);
		// Floating error leaves Cos(π/2) at about 6.1e-17; values within 1e-6 of 0, 1 or -1 are
		// snapped to those exact values.
		if (GeneralTools.CompareReal(Cos(tempangle), 0.0, 0.000001))
		{
			CalcCosRet = 0.0;
		}

		if (GeneralTools.CompareReal(Cos(tempangle), 1.0, 0.000001))
		{
			CalcCosRet = 1.0;
		}

		if (GeneralTools.CompareReal(Cos(tempangle), -1.0, 0.000001))
		{
			CalcCosRet = -1.0;
		}

		return CalcCosRet;
	}

	public static double CalcSin(double tempangle)
	{
		double CalcSinRet = default;
		CalcSinRet = Sin(tempangle);
		if (GeneralTools.CompareReal(Sin(tempangle), 0.0, 0.000001))
		{
			CalcSinRet = 0.0;
		}

		if (GeneralTools.CompareReal(Sin(tempangle), 1.0, 0.000001))
		{
			CalcSinRet = 1.0;
		}

		if (GeneralTools.CompareReal(Sin(tempangle), -1.0, 0.000001))
		{
			CalcSinRet = -1.0;
		}

		return CalcSinRet;
	}

	public static double CalcTan(double tempangle)
	{
		double CalcTanRet = default;

		try
		{
			// Near a vertical angle, 1E+10 stands in for infinity; any exception gives the same
			// value, so this never throws and always returns a positive value there.
			if (GeneralTools.CompareReal(CalcCos(tempangle), 0.0, 1E-05))
			{
				CalcTanRet = 1E+10;
			}
			else
			{
				CalcTanRet = CheckFinite(CalcSin(tempangle) / CalcCos(tempangle));
			}
		}
		catch
		{
			CalcTanRet = 1E+10;
		}

		return CalcTanRet;
	}

	public static double acos(double x)
	{
		double acosRet = default;
		double tmpres = default;

		if (CheckFinite(Math.Abs(x)) > 1E-50)
		{
			if (CheckFinite(Math.Abs(x)) < 1.0f)
			{
				// For 0 < |x| < 1, arctan(sqrt(1/x² - 1)) equals acos(|x|); for x = 0.5 that is
				// arctan(sqrt(3)) = π/3. Values with |x| ≥ 1 give 0 without error.
				double B = Sqrt(CheckFinite(1 / (x * x) - 1));
				tmpres = ArcTan(B);
			}
			else
			{
				tmpres = 0.0;
			}
		}
		else
		{
			tmpres = Math.PI / 2;
		}

		if (x < 0.0f)
		{
			// Negative inputs are mirrored: acos(-0.5) = π - π/3 = 2π/3.
			acosRet = CheckFinite(Math.PI - tmpres);
		}
		else
		{
			acosRet = tmpres;
		}

		return acosRet;
	}

	public static double asin(double x)
	{
		double asinRet = default;
		double tmpres = default;

		if (CheckFinite(Math.Abs(x)) > 1E-50)
		{
			if (CheckFinite(Math.Abs(x)) < 1.0f)
			{
				// Here sqrt(1/(1-x²) - 1) = |x|/sqrt(1-x²); for x = 0.5 that is sqrt(1/3), and its
				// arctan is π/6.
				double B = Sqrt(CheckFinite(1 / (1 - x * x) - 1));
				tmpres = ArcTan(B);
			}
			else
			{
				tmpres = Math.PI / 2;
			}
		}
		else
		{
			tmpres = 0.0;
		}

		if (x < 0.0f)
		{
			asinRet = CheckFinite(-tmpres);
		}
		else
		{
			asinRet = tmpres;
		}

		return asinRet;
	}

	public static double Power(double x, double y)
	{
		double PowerRet = default;

		// A zero base returns 0 for every exponent, including 0 and negative ones.
		if (x == 0.0f)
		{
			PowerRet = 0.0;
		}
		else if (x > 0.0f)
		{
			PowerRet = Exp(CheckFinite(y * Ln(x)));
		}
		else if (x < 0.0f && CheckFinite(Math.Abs(CheckFinite(y - CheckFinite(2L * checked((long)Math.Round(y / 2.0)))))) == 1.0f)
		{
			PowerRet = CheckFinite(-Exp(CheckFinite(y * Ln(CheckFinite(Math.Abs(x))))));
		}
		else if (x < 0.0f && CheckFinite(Math.Abs(CheckFinite(y - CheckFinite(2L * checked((long)Math.Round(y / 2.0)))))) == 0.0f)
		{
			PowerRet = Exp(CheckFinite(y * Ln(CheckFinite(Math.Abs(x)))));
		}
		else
		{
			PowerRet = 0.0;
		}

		return PowerRet;
	}

	public static double sqr3(double X)
	{
		double sqr3Ret = default;

		sqr3Ret = CheckFinite(X * X * X);
		return sqr3Ret;
	}

	public static double sqr4(double X)
	{
		double sqr4Ret = default;

		sqr4Ret = CheckFinite(X * X * X * X);
		return sqr4Ret;
	}

	public static double sqr5(double X)
	{
		double sqr5Ret = default;

		sqr5Ret = CheckFinite(X * X * X * X * X);
		return sqr5Ret;
	}

	public static double sqr6(double X)
	{
		double sqr6Ret = default;

		sqr6Ret = CheckFinite(X * X * X * X * X * X);
		return sqr6Ret;
	}

	public static int sign(double Value)
	{
		int signRet = default;

		// Values within 1e-8 of zero count as positive; otherwise Value/|Value| gives ±1.
		if (Value > 0.00000001 || Value < -0.00000001)
		{
			signRet = (int)checked((long)Math.Round(Value / CheckFinite(Math.Abs(Value))));
		}
		else
		{
			signRet = 1;
		}

		return signRet;
	}

	public static void angle(double DeltaX, double DeltaY, ref double alpha)
	{
		// The zero vector gives angle 0, and a vertical vector gives ±π/2 before normalising.
		if (CheckFinite(Math.Abs(DeltaX)) < 1E-28)
		{
			if (DeltaY > 1E-28)
			{
				alpha = Math.PI / 2;
			}
			else if (DeltaY < -1E-28)
			{
				alpha = -Math.PI / 2;
			}
			else
			{
				alpha = 0.0;
			}
		}
		else
		{
			alpha = ArcTan(CheckFinite(DeltaY / DeltaX));
			// ArcTan only covers (-π/2, π/2), so a vector pointing left is moved by π; for
			// (-1,-1), π/4 - π = -3π/4, which becomes 5π/4 below.
			if (DeltaX < 0.0f)
			{
				if (alpha < 0.0f)
				{
					alpha = CheckFinite(alpha + Math.PI);
				}
				else
				{
					alpha = CheckFinite(alpha - Math.PI);
				}
			}
		}

		if (alpha < 0.0f)
		{
			// The result is normalised into [0, 2π).
			alpha = CheckFinite(alpha + 2 * Math.PI);
		}
	}

	public static bool IsEven(int Value)
	{
		bool IsEvenRet = default;

		// For odd Value, the truncated half differs from the exact half (below it for positive
		// values, above it for negative ones); IsOdd below depends on the same test.
		if (CheckFinite((double)Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e(0.5 * Value)) != CheckFinite(0.5 * Value))
		{
			IsEvenRet = false;
		}
		else
		{
			IsEvenRet = true;
		}

		return IsEvenRet;
	}

	public static bool IsOdd(int Value)
	{
		bool IsOddRet = default;

		if (CheckFinite((double)Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e(0.5 * Value)) != CheckFinite(0.5 * Value))
		{
			IsOddRet = true;
		}
		else
		{
			IsOddRet = false;
		}

		return IsOddRet;
	}

	public static void InitializeUnit()
	{
	}

	static MathTools()
	{
		RuntimeHelpers.RunClassConstructor(typeof(MathTools).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(GeneralTools).TypeHandle);
		InitializeUnit();
	}
}
