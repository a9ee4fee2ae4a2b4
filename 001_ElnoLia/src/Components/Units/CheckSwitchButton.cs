/*
 * Adds the TCheckSwitchBtn component to the GalreTia palette page when Register runs; the nested
 * THs class holds one private static field of that type.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;

using ElnoLia.Drawing.Units;
using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.CheckSwitchButton;
using TUnit = ElnoLia.Components.Units.CheckSwitchButton;

namespace ElnoLia.Components.Units
{
  public sealed class CheckSwitchButton
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // The class array has exactly one entry, so this call registers this single component.
      Borland.Vcl.Units.Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TCheckSwitchBtn) });
    }

    private static class THs
    {
      private static TCheckSwitchBtn TCheckSwitchBtn;
    }
  }
}
