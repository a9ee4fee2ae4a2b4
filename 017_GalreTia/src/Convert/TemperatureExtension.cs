/*
 * Shifts temperatures between degrees Celsius and kelvins by adding or subtracting 273.15. This
 * suits absolute temperatures only; a temperature difference has the same size in both units.
 */
namespace GalreTia.Convert
{
    public static class TemperatureExtension
    {
        private const double ZeroDegreesCelsiusInKelvins = 273.15;

        public static double FromDegreesCelsiusToKelvins(this double temperature)
        {
            return temperature + ZeroDegreesCelsiusInKelvins;
        }

        public static double FromKelvinsToDegreesCelsius(this double temperature)
        {
            return temperature - ZeroDegreesCelsiusInKelvins;
        }
    }
}
