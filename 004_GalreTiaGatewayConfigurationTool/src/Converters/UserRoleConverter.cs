/*
 * Translates UserRole values to and from the localized role names in the Admin resources. Forward
 * conversion handles a single role or a role array, and a null value gives an empty string.
 * Converting back maps null to Banned. A string maps to the role whose resource entry, looked up
 * by the enum member's name, equals it, and an unmatched string falls back to Subscriber.
 */
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class UserRoleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null)
            {
                return "";
            }

            Type sType = value.GetType();

            // single
            if (sType == typeof(UserRole))
                return ConvertToString((UserRole)value);
            // list or array
            if (sType.IsArray && sType.GetElementType() == typeof(UserRole))
            {
                UserRole[] urs = (UserRole[])value;
                List<string> items = new List<string>();
                for (int i = 0; i < urs.Length; i++)
                    items.Add(ConvertToString(urs[i]));
                return items;
            }
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // single
            if (value != null)
            {
                if (value.GetType() == typeof(String))
                    return ConvertToUserRole((string)value);
            }
            else
            {
                return UserRole.Banned;
            }

            // A value that is neither null nor a string reaches this throw.
            throw new NotImplementedException("Only can convert back from strings");
        }

        /// <summary>
        /// Any role outside these four cases throws.
        /// </summary>
        private String ConvertToString(UserRole ur)
        {
            switch (ur)
            {
                case UserRole.Administrator:
                    return Admin.Administrator;
                case UserRole.Contributor:
                    return Admin.Contributor;
                case UserRole.Subscriber:
                    return Admin.Subscriber;
                case UserRole.Banned:
                    return Admin.Banned;
                default:
                    throw new NotImplementedException();

            }
        }

        private UserRole ConvertToUserRole(String s)
        {
            UserRole output = UserRole.Subscriber;
            // Each resource key must equal the enum member's name; for example, UserRole.Banned is
            // looked up under "Banned". A missing key gives null, which no string matches, and the
            // comparison is exact and case-sensitive.
            foreach(UserRole role in Enum.GetValues(typeof(UserRole)))
            {
                if(s == Admin.ResourceManager.GetString(role.ToString()))
                {
                    return role;
                }
            }
            return output;
        }
    }
}
