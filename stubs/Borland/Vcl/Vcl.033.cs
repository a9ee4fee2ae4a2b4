// Stand-in for the Borland.Vcl pieces that 033 (the steel-joint data model) names: the memo of its information
// dialog, a form's CreateNew, polygons on a canvas (nothing is drawn), and the Math, StrUtils, SysUtils and
// Variants unit routines, which do their real work.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Borland.Vcl
{
	public partial class TMemo : TCustomEdit
	{
		/// <summary>The memo's text, one string a line.</summary>
		public TStrings Lines { get; } = new TStringList();
	}

	public partial class TForm
	{
		/// <summary>CreateNew: a form without its layout.</summary>
		public TForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy) { }
	}

	public partial class TCanvas
	{
		public void Polygon(TPoint[] Points) { }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Math
	{
		public static int Max(int A, int B) => global::System.Math.Max(A, B);
		public static int Min(int A, int B) => global::System.Math.Min(A, B);
		public static long Max(long A, long B) => global::System.Math.Max(A, B);
		public static double Max(double A, double B) => global::System.Math.Max(A, B);
		public static double Min(double A, double B) => global::System.Math.Min(A, B);
		public static double Tan(double X) => global::System.Math.Tan(X);
		public static double ArcSin(double X) => global::System.Math.Asin(X);
	}

	public sealed partial class StrUtils
	{
		/// <summary>True when AText equals one of AValues (case-sensitive).</summary>
		public static bool MatchStr(string AText, string[] AValues) => Array.IndexOf(AValues, AText) >= 0;
	}

	public sealed partial class SysUtils
	{
		public static string GUIDToString(Guid G) => G.ToString("B").ToUpperInvariant();
	}

	public sealed partial class Variants { }
}
