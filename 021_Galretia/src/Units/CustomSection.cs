/*
 * Provides three geometry helpers for point lists: a tolerance-based collinearity test for three
 * points, a check that a whole point list lies on one line, and a routine that chains loose
 * segments into one polyline by matching endpoints. IsOneLine calls Collinear, and AddPolyline
 * calls itself until the segments are used up or none fits. The static constructor makes sure the
 * class constructors of the listed units have run before InitializeUnit is called.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Galretia;
using Galretia.Units;

namespace GalreTia.Units;

public sealed class CustomSection
{
	internal static bool Collinear(double x1, double x2, double x3, double y1, double y2, double y3, double precis)
	{
		bool CollinearRet = default;
		double a = default;

		// The value is twice the signed area of the triangle, so it is zero exactly when the
		// points are collinear; for (0,0),(1,1),(2,2) it is (0-1)*(0-2) - (0-2)*(0-1) = 2 - 2 = 0.
		a = (y1 - y2) * (x1 - x3) - (y1 - y3) * (x1 - x2);
		if (double.IsNaN(a) || double.IsInfinity(a))
		{
			// Huge coordinates can overflow the products, and a NaN would make the tolerance
			// comparison meaningless, so this throws instead.
			throw new OverflowException();
		}

		CollinearRet = GeneralTools.CompareReal(a, 0.0, precis);
		return CollinearRet;
	}

	internal static bool IsOneLine(ArrayList pts, double precis)
	{
		int cnt = default;
		bool IsOneLineRet = default;

		// A list of zero or one point counts as a line.
		IsOneLineRet = true;
		if (pts.Count > 1)
		{
			var first = (doublexy)pts[0];
			var second = (doublexy)pts[1];
			cnt = 2;
			// Points equal to the first within precis are skipped until a distinct second point
			// defines the line; if every point coincides, no test runs and the result stays true.
			while (cnt < pts.Count && GeneralTools.CompareDoubleXY(first, second, precis))
			{
				second = (doublexy)pts[cnt];
				cnt++;
			}
			while (cnt < pts.Count && IsOneLineRet)
			{
				var next = (doublexy)pts[cnt];
				// Points that repeat either defining point cannot change the answer and are
				// skipped; the loop stops at the first point off the line.
				if (!GeneralTools.CompareDoubleXY(first, next, precis) && !GeneralTools.CompareDoubleXY(second, next, precis))
				{
					IsOneLineRet = Collinear(first.x, second.x, next.x, first.y, second.y, next.y, precis);
				}

				cnt++;
			}
		}

		return IsOneLineRet;
	}

	internal static bool AddPolyline(ref ArrayList poly, ref ArrayList lines, double precis)
	{
		int i = default;
		bool found = default;
		bool AddPolylineRet = default;

		AddPolylineRet = false;
		// An empty polyline is seeded with both ends of the first segment.
		if (poly.Count == 0)
		{
			if (lines.Count > 0)
			{
				poly.Add(((T2DoubleXY)lines[0]).P1);
				poly.Add(((T2DoubleXY)lines[0]).P2);
				lines.RemoveAt(0);
				AddPolylineRet = true;
			}
		}
		else
		{
			i = 0;
			found = false;
			while (i < lines.Count && !found)
			{
				var line = (T2DoubleXY)lines[i];
				found = true;
				if (GeneralTools.CompareDoubleXY((doublexy)poly[0], line.P1, precis))
				{
					poly.Insert(0, line.P2);
				}
				else if (GeneralTools.CompareDoubleXY((doublexy)poly[0], line.P2, precis))
				{
					poly.Insert(0, line.P1);
				}
				else if (GeneralTools.CompareDoubleXY((doublexy)poly[poly.Count - 1], line.P1, precis))
				{
					poly.Add(line.P2);
				}
				else if (GeneralTools.CompareDoubleXY((doublexy)poly[poly.Count - 1], line.P2, precis))
				{
					poly.Add(line.P1);
				}
				else
				{
					found = false;
					// i advances only on a miss, so after a match it still indexes the segment
					// that was used, which is removed below.
					i++;
				}
			}
			if (found)
			{
				AddPolylineRet = true;
				lines.RemoveAt(i);
			}
		}
		if (AddPolylineRet && lines.Count > 0)
		{
			// The call recurses once per attached segment, so it returns true only when every
			// segment was chained; segments that never fit stay in lines.
			AddPolylineRet = AddPolyline(ref poly, ref lines, precis);
		}

		return AddPolylineRet;
	}

	private sealed class UnitTypes
	{
		private TCustomSection TCustomSection;
	}

	public static void InitializeUnit()
	{
	}

	static CustomSection()
	{
		RuntimeHelpers.RunClassConstructor(typeof(CustomSection).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(NativeXml).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(DatabaseItem).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(KnownGUIDS).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.XML).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.Common).TypeHandle);
		InitializeUnit();
	}
}
