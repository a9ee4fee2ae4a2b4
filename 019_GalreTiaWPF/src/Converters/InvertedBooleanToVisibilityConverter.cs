using System;
using System.Windows;
using System.Windows.Data;

namespace GalreTia.WPF.Converters
{
    /// <summary>
    /// InvertedBooleanToVisibilityConverter.
    /// </summary>
    public class InvertedBooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Convertsthe specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Additional parameter for conversation, not used here.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted value.
        /// The method returns Collapsed if the passed value is true,
        /// otherwise it returns Visible.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value must be a bool. Null or any other type throws here.
            bool b = (bool)value;
            return b ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Converts back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Reverse-converts back to Boolean
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both Hidden and Collapsed map back to true, and only Visible gives false. So true
            // becomes Collapsed and comes back as true.
            return (Visibility)value != Visibility.Visible ? true : false;
        }
    }
}
