/*
 * Puts the TBorderedPanel component on the GalreTia palette page when Register is called; the
 * nested THs class only declares a private static field of that type.
 */
using Borland.Delphi;
using Borland.Vcl;

using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.BorderedPanel;
using TUnit = ElnoLia.Components.Units.BorderedPanel;

namespace ElnoLia.Components.Units
{
  public sealed class BorderedPanel
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // RegisterComponents takes a palette page name and an array of component classes, here
      // holding a single entry.
      Borland.Vcl.Units.Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TBorderedPanel) });
    }

    private static class THs
    {
      private static TBorderedPanel TBorderedPanel;
    }
}
}
