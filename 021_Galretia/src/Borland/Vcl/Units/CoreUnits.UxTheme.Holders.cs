// The hashed names under which SetWindowTheme reads the theme library holders (GeneralTools.cs):
// aa.Vcl.bi is the "available" holder, l.Vcl.bj the "checked" holder.
namespace Borland.Vcl.Units.aa.Vcl
{
    internal static class bi
    {
        internal static bool ThemeLibraryAvailable
        {
            get => Borland.Vcl.UxThemeAvailable.Vcl.ThemeLibraryAvailableHolder.ThemeLibraryAvailable;
            set => Borland.Vcl.UxThemeAvailable.Vcl.ThemeLibraryAvailableHolder.ThemeLibraryAvailable = value;
        }
    }
}

namespace Borland.Vcl.Units.l.Vcl
{
    internal static class bj
    {
        internal static bool ThemeLibraryChecked
        {
            get => Borland.Vcl.UxThemeChecked.Vcl.ThemeLibraryCheckedHolder.ThemeLibraryChecked;
            set => Borland.Vcl.UxThemeChecked.Vcl.ThemeLibraryCheckedHolder.ThemeLibraryChecked = value;
        }
    }
}
