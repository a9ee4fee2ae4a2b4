using System;
using System.IO;

namespace ElnoLia.Components.Units
{
  public sealed partial class Themes
  {
    /// <summary>
    /// Looks once for the theme library, which only Windows has; the calls above use it only when
    /// it was found.
    /// </summary>
    internal static void InitThemeLibrary()
    {
      ThemeLibraryChecked = true;
      ThemeLibraryAvailable = Environment.OSVersion.Platform == PlatformID.Win32NT
        && File.Exists(Path.Combine(Environment.SystemDirectory, "uxtheme.dll"));
    }
  }
}
