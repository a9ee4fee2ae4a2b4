/*
 * Turns a DatabaseBackupType value into its localized label from the Admin resources for one-way
 * binding. A null value, or a value of any other type, becomes the placeholder "?".
 */
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    [ValueConversion(typeof(DatabaseBackupType), typeof(String))]
    public class BackupTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "?";
            if (value is null)
                return result;
            // The type must match exactly, so a plain integer or an enum of another type yields
            // "?" instead of a failed cast.
            Type t = value.GetType();
            if (t != typeof(DatabaseBackupType))
                return result;

            DatabaseBackupType type = (DatabaseBackupType)value;
            switch(type)
            {
                case DatabaseBackupType.Automatic:
                    return Admin.AutomaticRestore;
                case DatabaseBackupType.Factory:
                    return Admin.FactorySettingsRestore;
                case DatabaseBackupType.Manual:
                    return Admin.ManualRestore;
                case DatabaseBackupType.Unknown:
                    return Admin.UnknownRestore;
                // This branch is reached for a numeric value outside the named members, such as an
                // integer cast to the enum.
                default:
                    return result;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
