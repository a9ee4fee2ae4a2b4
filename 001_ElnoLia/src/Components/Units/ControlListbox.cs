using Borland.Delphi;
using Borland.Vcl;

using Borland.Vcl.Units;
using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.ControlListbox;
using TUnit = ElnoLia.Components.Units.ControlListbox;

namespace ElnoLia.Components.Units
{
  public sealed class ControlListbox
  {
    /// <summary>
    /// Indicates the "Grabbing Hand" cursor icon
    /// </summary>
    public const byte crHandGrab = 100;

    /// <summary>
    /// Runs the unit setup once, before this class is first used, so the cursor is registered
    /// before any list box asks for it.
    /// </summary>
    static ControlListbox()
    {
      Initialize();
    }

    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TControlListbox) });
    }

    // Module Initialization Section statement(s)
    public static void Initialize()
    {
      // Loads the "GRAB" cursor resource from this module's instance and stores it in the screen's
      // cursor table under crHandGrab.
      Borland.Vcl.Units.Forms.Screen.set_Cursors(crHandGrab, Windows.LoadCursor(WinUtils.HInstance(), "GRAB"));
    }

    private static class THs
    {
      private static TControlListbox TControlListbox;
    }
  }
}
