/*
 * Presents a State value as a status color, a visibility flag or localized text, chosen by the
 * binding's target type. For Visibility, the converter parameter names the state that shows the
 * element. "stopped", in any case, selects Stopped, and any other parameter or none selects
 * Running. Values that are not a State get neutral results rather than an error.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.MVVM;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class StatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here, before the fallback branch is reached.
            Type sType = value.GetType();
            if (sType == typeof(State))
            {
                State state = (State)value;
                if (targetType == typeof(Color))
                {
                    switch (state)
                    {
                        case State.Running:
                            return Colors.DarkGreen;
                        case State.Stopped:
                            return Colors.DarkRed;
                        case State.Ambiguous:
                        default:
                            return Colors.DarkGray;
                    }
                }
                if(targetType == typeof(System.Windows.Visibility))
                {
                    // When given, the parameter must be a string. For example, the parameter
                    // "Stopped" shows the element only while stopped, and Ambiguous is never
                    // visible.
                    string param = (parameter != null)? (string)parameter : "";
                    State state2 = State.Running;
                    switch(param.ToLower())
                    {
                        case "stopped":
                            state2 = State.Stopped;
                            break;
                    }
                    
                    return (state2 == state) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
                // Any other target type, such as string, gets the localized name of the enum
                // value.
                return EnumLanguageUtil.ConvertToLocalizedString(state);
            }
            else
            {
                // For input that is not a State, the result is gray, visible, or empty text.
                if (targetType == typeof(Color))
                    return Colors.DarkGray;
                if (targetType == typeof(System.Windows.Visibility))
                    return System.Windows.Visibility.Visible;
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
