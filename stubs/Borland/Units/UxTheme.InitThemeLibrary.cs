// Stand-in for the theme library check of Borland.Vcl.Units.UxTheme that 021's SetWindowTheme makes;
// compiled into the main library as a piece of the partial UxTheme class. There is no uxtheme.dll here:
// the check finds no theme library.
namespace Borland.Vcl.Units
{
	internal sealed partial class UxTheme
	{
		internal static void InitThemeLibrary()
		{
			l.Vcl.bj.ThemeLibraryChecked = true;
			aa.Vcl.bi.ThemeLibraryAvailable = false;
		}
	}
}
