using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;

using __Unit = ElnoLia.Components.Units.BaseFrame;
using TUnit = ElnoLia.Components.Units.BaseFrame;

namespace ElnoLia.Components.Units
{
  public sealed class BaseFrame
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // Puts the base frame on the shared palette page with the other controls.
      Borland.Vcl.Units.Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TBaseFrame) });
    }

    private static class THs
    {
      /// <summary>
      /// Field only refers to the frame type and is never read.
      /// </summary>
      private static TBaseFrame TBaseFrame;
    }
  }
}
