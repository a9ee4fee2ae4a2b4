/*
 * Declares a sealed class whose only content is an empty classes region.
 */
using FenbeBex.Units;
using GalreTia.UBSM.Units;
using global::Borland.Vcl;
using global::Borland.Vcl.Units;

namespace Dlg_Login.Units
{
  public sealed class Dlg_Login
  {
    #region classes
    
    #endregion classes
  }
}
