/*
 * Fills an edit box, and optionally a label, with one material property's value and units for a
 * given standard. It also exposes a shared delegate field bound to the drawer's
 * MyVisualisationCheck method.
 */
using global::Galretia.Units;
using global::FenbeBex.GUI;
using global::Borland.Vcl.Units;
using Borland.Vcl;

namespace FenbeBex.View.Units
{
    public sealed class Common
    {
        #region constants

        /// <summary>
        /// This field is static but not readonly, so any code can reassign it despite the region
        /// name.
        /// </summary>
        public static global::FenbeBex.GUI.TSectionOverviewFrameDrawer.TVisualisationCheck DETAILEDSECTIONDRAWER
          = global::FenbeBex.GUI.TSectionOverviewFrameDrawer.MyVisualisationCheck;

        #endregion constants

        #region static methods

        /// <summary>
        /// The arguments m, e and u are dereferenced without checks; only l may be null.
        /// </summary>
        static public void SetPropertyEdit (
          global::System.String p 
        , global::Galretia.TMaterial m
        , global::GalreTia.UBSM.General.Standards s
        , global::Borland.Vcl.TEdit e
        , global::Borland.Vcl.TLabel l
        , global::Galretia.TGalretiaParameters u
        )
        {
          // The label shows the unit text for property p.
          if ( l != null )
          {
            l.Caption = u.BDGetUnits(global::Galretia.EMaterialProperties.GetUnitType(global::Galretia.EMaterialProperties.hd.Instance, p),false);
          }
            
          // Both flags true picks the value shown; if no value exists, the edit shows a dash.
          if ( m.Exists(p,s,true,true) )
          {
            e.Text = u.BDGetUserUnit(global::Galretia.EMaterialProperties.GetUnitType(global::Galretia.EMaterialProperties.hd.Instance, p),global::System.Convert.ToDouble(m.GetValue(s,p,true,true)),false);
          } else {
            e.Text = "-";
          }        
            
          // A separate check with both flags false sets the colour, so a shown value can still be
          // drawn grey.
          if ( m.Exists(p,s,false,false) )
          {
            e.Font.Color = global::Borland.Vcl.TColor.clBlack;  
          } else {
            e.Font.Color = global::Borland.Vcl.TColor.clGray;  
          }        
        }

        #endregion
    }
}
