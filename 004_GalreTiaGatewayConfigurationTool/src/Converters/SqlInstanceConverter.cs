/*
 * Shows only the upper-cased instance part of a SQL server name and builds a local server name
 * from an edited instance name.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    class SqlInstanceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string instance = "";
            if (value is string)
            {
                instance = value as string;
                instance = instance.ToUpper();
                // IndexOf returns -1 when there is no backslash, so the whole string is kept. For
                // example, "pc\sqlexpress" gives "SQLEXPRESS" and "pc" gives "PC".
                instance = instance.Substring(instance.IndexOf("\\") + 1);
            }
            return instance;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string backValue = "";
            if(value is string)
            {
                // The local server is always used as the prefix, so the host part of the original
                // name is not restored.
                backValue = "(LOCAL)\\" + value;
            }
            return backValue;
        }
    }
}
