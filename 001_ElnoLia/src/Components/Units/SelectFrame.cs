/*
 * Places the TSelectFrame component on the GalreTia palette page when Register is called; the
 * nested THs class only declares a private static field of that type.
 */
using Borland.Delphi;

using Borland.Vcl;

using Borland.Vcl.Units;

using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.SelectFrame;
using TUnit = ElnoLia.Components.Units.SelectFrame;

namespace ElnoLia.Components.Units
{
  public sealed class SelectFrame
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // Classes resolves through the Borland.Vcl.Units using directive, so this is the same
      // RegisterComponents call the other units use.
      Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TSelectFrame) });
    }

    private static class THs
    {
      private static TSelectFrame TSelectFrame;
    }
  }
}
