/*
 * Shows a modal function editor on a copy of the caller's function data, and writes the edited
 * data back through the ref parameter only when the dialog closes with OK. The form is always
 * destroyed afterwards, even if showing it throws.
 */
using Borland.Vcl;
using GalreTia.UBSM.Math;
namespace Dlg_FunctionEditor.Units
{
  public sealed partial class Dlg_FunctionEditor
  {
    #region classes


    #endregion classes
    
    #region static methods
    
    /// <summary>
    /// Returns true only on OK; otherwise data keeps its original reference.
    /// </summary>
    static public bool ShowFunctionEditor ( 
      ref global::GalreTia.TFunctionData data
    , global::GalreTia.TAxisXY axisProperties
    , Interpolation[] interpolationMethods
    , global::Galretia.TGalretiaParameters units = null
    )
    {
      // Array.Clone is shallow, so the form gets its own array while the Interpolation elements
      // stay shared.
      if ( interpolationMethods != null ) interpolationMethods = (Interpolation[] ) interpolationMethods.Clone ( ) ;
      
      // The form edits a clone, so cancelling leaves the caller's data untouched.
      var
        LWeiDUForm = new TFunctionEditorForm (data.Clone() as global::GalreTia.TFunctionData, axisProperties, interpolationMethods)
      ;
      var
        FResult = false
      ;
      try
      {
        // A null units argument falls back to a fresh TBasicUnits instance.
        if ( units != null )
          LWeiDUForm.Units = units;
        else
          LWeiDUForm.Units = new global::GalreTia.TBasicUnits ();
        
        if ( LWeiDUForm.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk )
        {
          // The ref parameter now points at the form's edited data.
          data = LWeiDUForm.FunctionData;
          FResult = true;
        }
      } finally 
      {
        // Runs on every path, so the form is freed even after an exception.
        LWeiDUForm.Destroy();
      }
      
      return FResult  ;
    }
    #endregion
  }
}
