/*
 * Declares a sealed class whose only content is an empty classes region.
 */
using Borland.Vcl ;
using GalreTia.Gateway.Contracts;
using GalreTia.UBSM.Units;

namespace Dlg_ConnectionStatus.Units
{
  public sealed class Dlg_ConnectionStatus
  {
    #region classes
    
    #endregion classes
  }
}
