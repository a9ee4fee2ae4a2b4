/*
 * Translates TeamMemberRole values to and from the localized role names in the Admin resources.
 * Forward conversion takes a single role and gives one string, or takes a role array and gives a
 * List of strings. A null value gives an empty string. Converting back matches a string against
 * the same resource texts, and a null value maps to Subscriber.
 */
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace GalreTia.Gateway.ConfigurationTool.Converters
{
    public class TeamRoleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is null)
            {
                return "";
            }

            // Only arrays are handled, so other collections, such as a List of roles, fall through
            // to the exception.
            Type sType = value.GetType();

            // single
            if (sType == typeof(TeamMemberRole))
                return ConvertToString((TeamMemberRole)value);
            // list or array
            if (sType.IsArray && sType.GetElementType() == typeof(TeamMemberRole))
            {
                TeamMemberRole[] tmrs = (TeamMemberRole[])value;
                List<string> items = new List<string>();
                for (int i = 0; i < tmrs.Length; i++)
                    items.Add(ConvertToString(tmrs[i]));
                return items;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only null and string values are accepted, and any other type throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is null)
            {
                return TeamMemberRole.Subscriber;
            }
            // single
            if (value.GetType() == typeof(string))
                return ConvertToTeamMemberRole((string)value);

            throw new NotImplementedException("Only can convert back from strings");
        }

        /// <summary>
        /// A role value without a case here throws. A new enum member therefore needs a case here
        /// and a matching check in ConvertToTeamMemberRole.
        /// </summary>
        private String ConvertToString(TeamMemberRole ur)
        {
            switch (ur)
            {
                case TeamMemberRole.Administrator:
                    return Admin.Administrator;
                case TeamMemberRole.Contributor:
                    return Admin.Contributor;
                case TeamMemberRole.Subscriber:
                    return Admin.Subscriber;
                default:
                    throw new NotImplementedException();

            }
        }

        /// <summary>
        /// Compares against the current resource texts with a culture-sensitive, case-sensitive
        /// comparison. An unmatched string throws instead of falling back to a default.
        /// </summary>
        private TeamMemberRole ConvertToTeamMemberRole(String s)
        {
            if (String.Compare(s, Admin.Administrator, false) == 0)
                return TeamMemberRole.Administrator;
            if (String.Compare(s, Admin.Contributor, false) == 0)
                return TeamMemberRole.Contributor;
            if (String.Compare(s, Admin.Subscriber, false) == 0)
                return TeamMemberRole.Subscriber;
            throw new NotImplementedException();
        }
    }
}
