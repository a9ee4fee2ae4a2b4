/*
 * Converts lengths from meters to millimeters and to inches, and back. It scales by a thousand, or
 * by 0.0254 meters per inch.
 */
namespace GalreTia.Convert
{
    public static class LengthExtension
    {
        private const double Thousand = 1000.0;

        private const double MeterPerInch = 0.0254;

        public static double FromMeterToMillimeter(this double length)
        {
            return length * Thousand;
        }

        public static double FromMillimeterToMeter(this double length)
        {
            return length / Thousand;
        }

        public static double FromMeterToInch(this double length)
        {
            // Dividing by meters per inch gives inches; for example 0.0508 meters becomes 2
            // inches.
            return length / MeterPerInch;
        }

        public static double FromInchToMeter(this double length)
        {
            return length * MeterPerInch;
        }
    }
}
