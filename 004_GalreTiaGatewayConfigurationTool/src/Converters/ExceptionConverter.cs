/*
 * Maps an exception object to a message the user can read. Known service exceptions are matched by
 * their exact runtime type and translated through keys in the Login resource class, which
 * ConvertKeyToString reads by reflection. Request faults usually pass on the description sent by
 * the server. Any other exception becomes "ERROR: " followed by its type name, and the conversion
 * is one-way.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class ExceptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null means there is no error, so the bound text is empty.
            if (value is null)
                return "";
            Type exType = value.GetType();
            // Type comparisons are exact, so subclasses of these exceptions fall through to the
            // generic "ERROR:" text.
            if (exType == typeof(EndpointNotFoundException))
                return ConvertKeyToString("EndpointException");
            if (exType == typeof(SecurityNegotiationException))
                return ConvertKeyToString("InvalidCredentialsException");
            if (exType == typeof(FaultException<Model.GatewayServerRef.RequestFault>))
            {
                FaultException<Model.GatewayServerRef.RequestFault> ex = value as FaultException<Model.GatewayServerRef.RequestFault>;
                // Only an unknown mail address gets a localized message. Every other error type,
                // including values not listed here, shows the Description text supplied in the
                // fault detail.
                switch(ex.Detail.ErrorType)
                {
                    case Model.GatewayServerRef.RequestErrorType.UnknownMailAddress:
                        return ConvertKeyToString("InvalidMailAddressException");
                    case Model.GatewayServerRef.RequestErrorType.UnknownProduct:
                    case Model.GatewayServerRef.RequestErrorType.InvalidExtensionCode:
                    case Model.GatewayServerRef.RequestErrorType.InvalidLicenseCode:
                    case Model.GatewayServerRef.RequestErrorType.ProductInactive:
                    case Model.GatewayServerRef.RequestErrorType.Unknown:
                    default:
                        return ex.Detail.Description;
                }
            }
            if (exType == typeof(FaultException<Model.NotificationRef.AuthenticationFault>))
            {
                FaultException<Model.NotificationRef.AuthenticationFault> ex = value as FaultException<Model.NotificationRef.AuthenticationFault>;
                // Unauthorized users get the restricted-access text. All other problems, including
                // values not listed here, are reported as invalid credentials.
                switch (ex.Detail.Problem)
                {
                    case Model.NotificationRef.AuthenticationProblemType.UserUnauthorized:
                        return ConvertKeyToString("RestrictedAccessException");
                    case Model.NotificationRef.AuthenticationProblemType.UserUnknown:
                    case Model.NotificationRef.AuthenticationProblemType.UserBanned:
                    case Model.NotificationRef.AuthenticationProblemType.InvalidToken:
                    default:
                        return ConvertKeyToString("InvalidCredentialsException");
                }
            }
            return "ERROR: " + exType.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the static ResourceManager and Culture properties of the Login resource class by
        /// reflection, then calls GetString with that culture. The result is null when the key is
        /// null, when the manager cannot be read, or when the key is absent. A null culture makes
        /// GetString use the current UI culture.
        /// </summary>
        private String ConvertKeyToString(String key)
        {
            String output = null;
            var rsManager = typeof(GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login.Login);
            if (rsManager != null && key != null)
            {
                var manager = rsManager.InvokeMember("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null) as System.Resources.ResourceManager;
                var culture = rsManager.InvokeMember("Culture", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null) as CultureInfo;
                if (manager != null)
                    output = manager.GetString(key, culture);
            }
            return output;
        }
    }
}
