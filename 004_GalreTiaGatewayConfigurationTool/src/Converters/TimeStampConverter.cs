/*
 * Formats a DateTime, treated as UTC, as local time text for display. The conversion is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class TimeStampConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws from GetType. A value that is not a DateTime, or a target type
            // other than string, throws ArgumentException.
            if (value.GetType() != typeof(DateTime) || targetType != typeof(String))
                throw new ArgumentException("Can't use time converter on these types: " + value.GetType().Name + " > " + targetType.Name);
            // SpecifyKind changes only the label, not the clock value. For example, 12:00 stored
            // as UTC is shown as 14:00 in a UTC+2 zone, in the "yyyy-MM-dd HH:mm" format.
            DateTime time = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc);
            time = time.ToLocalTime();
            return time.ToString("yyyy-MM-dd HH:mm");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("Can't convert this yet =(");
        }
    }
}
