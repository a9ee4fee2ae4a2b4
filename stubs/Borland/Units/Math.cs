// Stand-in for the Delphi for .NET Math unit routines that the parts call (Borland.Vcl.Units.Math):
// each does what Delphi's does, over System.Math; Floor gives an integer, as in Delphi.
namespace Borland.Vcl.Units
{
	public sealed partial class Math
	{
		public static int Min(int A, int B) => global::System.Math.Min(A, B);
		public static double Min(double A, double B) => global::System.Math.Min(A, B);
		public static int Max(int A, int B) => global::System.Math.Max(A, B);
		public static double Max(double A, double B) => global::System.Math.Max(A, B);
		public static int Floor(double X) => (int)global::System.Math.Floor(X);
		public static double Power(double Base, double Exponent) => global::System.Math.Pow(Base, Exponent);
		public static double Tan(double X) => global::System.Math.Tan(X);
		public static double ArcSin(double X) => global::System.Math.Asin(X);
		public static int IfThen(bool AValue, int ATrue, int AFalse = 0) => AValue ? ATrue : AFalse;
		public static double IfThen(bool AValue, double ATrue, double AFalse = 0) => AValue ? ATrue : AFalse;
	}
}
