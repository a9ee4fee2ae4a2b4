using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using System;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    /// <summary>
    /// A value converter that converts a <see cref="DatabaseBackupType"/> to a boolean. The conversion is one-way.
    /// </summary>
    [ValueConversion(typeof(DatabaseBackupType), typeof(Boolean))]
    public class BackupTypeToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupTypeToBooleanConverter"/> class.
        /// </summary>
        public BackupTypeToBooleanConverter()
        {
            // With these defaults the converter yields true only for Unknown backups.
            IsEqualToTargetBackupType = true;
            TargetBackupType = DatabaseBackupType.Unknown;
        }

        /// <summary>
        /// Gets or sets the target backup type.
        /// </summary>
        /// <value>
        /// The <see cref="DatabaseBackupType"/> to compare to.
        /// </value>
        public DatabaseBackupType TargetBackupType { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether current <see cref="DatabaseBackupType"/> should be compared as equal or unequal to the <see cref="TargetBackupType"/>.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the target value should be equal to the source value; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsEqualToTargetBackupType { get; set; }

        /// <summary>
        /// Converts a <see cref="DatabaseBackupType" /> value to a boolean value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and foreign types give false whatever IsEqualToTargetBackupType says, so the
            // inverted mode does not turn them into true.
            if(value is null)
                return false;
            Type t = value.GetType();
            if (t != typeof(DatabaseBackupType))
                return false;

            DatabaseBackupType type = (DatabaseBackupType)value;
            bool areEqual = (TargetBackupType == type);
            // Equality is compared with the wanted outcome. For example, with Target = Manual and
            // IsEqual = false, an Automatic value gives areEqual = false, and false == false
            // returns true.
            return (areEqual == IsEqualToTargetBackupType);
        }

        /// <summary>
        /// Does not convert back; the binding source is left unchanged.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// <see cref="Binding.DoNothing"/>.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
