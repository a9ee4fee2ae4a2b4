using Borland.Vcl ;
using GalreTia.Gateway.Contracts;
using GalreTia.UBSM.Units;

namespace Dlg_ConnectionStatus.Units
{
  public sealed class Dlg_ConnectionStatus
  {
    #region classes
    
    /// <summary>
    /// The form type is private, so only Dlg_ConnectionStatus can create it.
    /// </summary>
    private sealed class TConnectionStatusForm : global::Borland.Vcl.TForm
    {
    }
    #endregion classes
  }
}
