/*
 * Holds a private static form field and runs an empty initialization routine from the static
 * constructor.
 */
using Borland.Delphi.Units;
using Language.Units;
using Borland.Vcl.Units;

namespace Dlg_ZonesRO.Units
  {
  public sealed class Dlg_ZonesRO
    {    
    private static class UnitGlobals 
      {
      private static TZonesROForm TZonesROForm;
      }

    /// <summary>
    /// Runs once, before the class is first used.
    /// </summary>
    static Dlg_ZonesRO ()
      {
      UnitInitialization();
      }

    public static void UnitInitialization ()
      {
      }
    }
  }
