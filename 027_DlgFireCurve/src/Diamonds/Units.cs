// Units of the suite's main program (not in the repository) that 027's dialogs start or call:
// declared with the members the dialogs use.
namespace Diamonds.Units
{
	public sealed partial class Seismic { }
	public sealed partial class EnumeratedLists { }
	public sealed partial class PrinterTools { }
	public sealed partial class CustomArrays { }
	public sealed partial class TypeDefinition { }
	public sealed partial class GraphicTools
	{
		/// <summary>The barycentric coordinates (alpha, beta, gamma) of point (X, Y) in triangle A B C.</summary>
		public static void GetBarycentric(double X, double Y, double XA, double YA, double XB, double YB, double XC, double YC, ref double alpha, ref double beta, ref double gamma)
		{
			double d = (YB - YC) * (XA - XC) + (XC - XB) * (YA - YC);
			alpha = ((YB - YC) * (X - XC) + (XC - XB) * (Y - YC)) / d;
			beta = ((YC - YA) * (X - XC) + (XA - XC) * (Y - YC)) / d;
			gamma = 1 - alpha - beta;
		}
	}
	public sealed partial class FireResults { }
	public sealed partial class BSpline { }
	public sealed partial class ScaleInfo { }
	public sealed partial class DrawingParameters { }
	public sealed partial class XYFunctionCollection { }
	public sealed partial class TimeVariation { }
	public sealed partial class INIOp
	{
		/// <summary>The folder the program keeps its preferences and the files users exchange in.</summary>
		public static string PreferencePath = System.IO.Path.GetTempPath();
		public static string GetPreferencePath() => PreferencePath;
	}
	public sealed partial class ColorTool
	{
		/// <summary>The program's own colour (its drawings' pen and fill).</summary>
		public static Borland.Vcl.TColor GetGalreTiaColor() => (Borland.Vcl.TColor)0x8B4513;
	}
	public sealed partial class FireCurves { }
	public sealed partial class Fire { }
	public sealed partial class MainInterface { }
}
