/*
 * A multi-binding converter that asks the Model whether a User, Team or DatabaseBackup has unsaved
 * changes. It returns the answer as a bool, as a bold or normal font weight, or as a visible or
 * collapsed state, chosen by the binding's target type. It expects exactly two values, in this
 * order: the item, then the Model.
 */
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class HasChangedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length != 2)
                throw new ArgumentException("You should provide 2 parameter, the object and the model");

            // The type must match Model exactly, so a subclass is rejected. A null in either slot
            // throws from GetType before any check.
            if(values[1].GetType() != typeof(Model.Model))
                throw new ArgumentException("Second argement should be of type Model");

            Model.Model model = values[1] as Model.Model;
            bool hasChanged = false;
            // Calls the HasChanged overload for the item's exact type, and any other type throws.
            if(values[0].GetType() == typeof(User))
                hasChanged = model.HasChanged(values[0] as User);
            else if (values[0].GetType() == typeof(Team))
                hasChanged = model.HasChanged(values[0] as Team);
            else if(values[0].GetType() == typeof(DatabaseBackup))
                hasChanged = model.HasChanged(values[0] as DatabaseBackup);
            else throw new ArgumentException("Can't convert items of type " + values[0].GetType().Name);

            // For example, a changed item bound to FontWeight gives Bold and one bound to
            // Visibility gives Visible. Any other target type throws.
            if (targetType == typeof(bool))
                return hasChanged;
            if (targetType == typeof(FontWeight))
                return hasChanged ? FontWeights.Bold : FontWeights.Normal;
            if (targetType == typeof(Visibility))
                return hasChanged ? Visibility.Visible : Visibility.Collapsed;
            throw new ArgumentException("Can't convert " + values[1].GetType().Name + " to " + targetType.Name);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
