using System;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// Texts of enumeration values in the current language, from their
    /// <see cref="LocalizedDescription"/>.
    /// </summary>
    public static class EnumLanguageUtil
    {
        /// <summary>
        /// A value without a localized description shows its name.
        /// </summary>
        public static string ConvertToLocalizedString(Enum value)
        {
            var att = value.GetAttribute<LocalizedDescription>();
            return att != null ? att.LocalizedString : value.ToString();
        }
    }
}
