/*
 * Registers TFlatButton on the Samples palette page rather than GalreTia, and keeps two internal
 * two-entry integer tables, DownStyles and FillStyles, that other code in the assembly can read.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;

using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.FlatButton;
using TUnit = ElnoLia.Components.Units.FlatButton;

namespace ElnoLia.Components.Units
{
  public sealed class FlatButton
  {
    /// <summary>
    /// readonly fixes only the array reference; the elements themselves can still be changed.
    /// </summary>
    internal static readonly int[] DownStyles = { 4, 2 };
    internal static readonly int[] FillStyles = { 2048, 0 };

    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // TFlatButtonActionLink is not in this array, so it is not registered as a component.
      Borland.Vcl.Units.Classes.RegisterComponents("Samples", new TClass[] { typeof(TFlatButton) });
    }
    
    private static class THs
    {
      private static TFlatButton TFlatButton;
      private static TFlatButtonActionLink TFlatButtonActionLink;
    }
}
}
