namespace GalreTia.Units
{
    /// <summary>
    /// The unit GalreTia.BasicUnits: powers used by the unit conversions and the RTF pieces of
    /// unit texts (a superscript exponent, the degree sign).
    /// </summary>
    public sealed partial class BasicUnits
    {
        public static double sqr3(double x) => x * x * x;
        public static double sqr4(double x) => x * x * x * x;
        public static double sqr6(double x) => sqr3(x) * sqr3(x);

        /// <summary>The exponent as RTF superscript, e.g. "2" gives {\super 2}.</summary>
        public static string GetRTFWithExposant(string exposant) => "{\\super " + exposant + "}";

        /// <summary>The degree sign in RTF.</summary>
        public static string GetRTFDegree() => "\\'b0";
    }
}
