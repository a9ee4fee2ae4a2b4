using FenbeBex.Units;
using GalreTia.UBSM.Units;
using global::Borland.Vcl;
using global::Borland.Vcl.Units;

namespace Dlg_Login.Units
{
  public sealed class Dlg_Login
  {
    #region classes
    
    /// <summary>
    /// The form type is private, so only Dlg_Login can create it.
    /// </summary>
    private sealed class TLoginForm : global::Borland.Vcl.TForm
    {
    }
    #endregion classes
  }
}
