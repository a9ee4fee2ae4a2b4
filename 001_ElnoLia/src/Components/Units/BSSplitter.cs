using Borland.Delphi;
using Borland.Vcl;

using ElnoLia.Components.Units;

using __Unit = ElnoLia.Components.Units.BSSplitter;
using TUnit = ElnoLia.Components.Units.BSSplitter;

namespace ElnoLia.Components.Units
{
  public sealed class BSSplitter
  {
    /// <summary>
    /// Registers all needed components of the assigned library module.
    /// </summary>
    public static void Register()
    {
      // Puts the splitter on the shared palette page.
      Borland.Vcl.Units.Classes.RegisterComponents("GalreTia", new TClass[] { typeof(TBSSplitter) });
    }

    private static class THs
    {
      /// <summary>
      /// Field only refers to the splitter type and is never read.
      /// </summary>
      private static TBSSplitter TBSSplitter;
    }
  }
}
