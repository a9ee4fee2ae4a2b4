/*
 * Copies the alpha, red, green and blue channels between the service model's Color and the WPF
 * media Color. Conversion works in both directions for two-way binding.
 */
using Colors = System.Windows.Media.Color;
using ModelColors = GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Color;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    /// <summary>
    /// A value converter that can convert a ModelColor to a MediaColor and vica versa.
    /// </summary>
    public class MediaColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a direct cast, so a null value or a value of any other type throws instead
            // of returning a fallback.
            ModelColors color = (ModelColors)value;
            return new Colors { A = color.Alpha, R = color.Red, G = color.Green, B = color.Blue };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Colors color = (Colors)value;
            return new ModelColors { Alpha = color.A, Blue = color.B, Red = color.R, Green = color.G };
        }
    }
}
