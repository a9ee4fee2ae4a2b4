/*
 * Registers the TCheckAllBtn component on the GalreTia palette page through Register, while the
 * nested THs class declares private static fields typed with ECheckedState and TCheckAllBtn.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;

using __Unit = ElnoLia.Components.Units.CheckAllButton;
using TUnit = ElnoLia.Components.Units.CheckAllButton;

namespace ElnoLia.Components.Units
{
  public sealed class CheckAllButton
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // Only TCheckAllBtn is passed, so ECheckedState is not registered as a component.
      Borland.Vcl.Units.Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TCheckAllBtn) });
    }

    private static class THs
    {
      private static ECheckedState ECheckedState;
      private static TCheckAllBtn TCheckAllBtn;
    }
  }
}
