/*
 * Helpers for VCL controls. SetAutoWidthCombobox measures a combo box's items and sends the widest
 * width to the control when it exceeds the current width. TEditWithValue attaches to an existing
 * TEdit, takes over its OnChange and OnExit, and keeps a number in program units that is shown in
 * the user's units for a category. Typing only validates and colours the box; leaving the box
 * converts the text, clamps it to the enabled bounds, writes it back formatted and raises
 * OnChange.
 */
#define PUREPASCAL
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units ;
using Diamonds;
using VCLExtra.Units;
namespace VCLExtra {
  //Unit VCLExtra$VCLExtra
[TUnitNameAttribute("VCLExtra")]
 public partial class TComboboxExtra : Object {

#region fields
  #endregion fields

#region methods
  [TMethodAttribute(MethodKind.mkClassProcedure)]
 public static void SetAutoWidthCombobox(TComboboxExtra.bc Self, TComboBox Combobox ) { int i;
      int widthOld;
      int widthNew;
      widthOld = 0;
      i = 0;
      // Each item's text width is measured on the combo's canvas, 8 pixels of margin are added,
      // and the largest result is kept. Items 40 and 95 pixels wide give 103.
      for (i = 0; i <= Combobox.Items.Count - 1; i++)
        {
          widthNew = ( ((TCustomCombo)Combobox) ).Canvas.TextWidth( Combobox.Items[ i ] );
          widthNew = widthNew + 8;
          if (widthNew > widthOld)
            {
              widthOld = widthNew;
            }
        }
    // Sent only when the widest item is wider than the control, so an empty list, which leaves 0,
    // sends nothing. With a control width of 100, the 103 above is sent.
    if (widthOld > Combobox.Width)
      {
        Windows.SendMessage(((TWinControl)Combobox).Handle, 352, widthOld, IntPtr.Zero);
      }
  }
  #endregion methods
  static TComboboxExtra() { RuntimeHelpers.RunClassConstructor(typeof(Units.VCLExtra).TypeHandle); }
} /* TComboboxExtra */


  //Unit VCLExtra$VCLExtra
[TUnitNameAttribute("VCLExtra")]
 public  class TEditWithValue {
  #region fields
    double FValue;
    double FMax;
    double FMin;
    bool FWithMin;
    bool FWithMax;
    TEdit FEdit;
    int FCategory;
    bool FValid;
    TNotifyEvent FOnChange;
  #endregion fields

#region methods
    /// <summary>
    /// Out-of-range values are clamped, not flagged: with bounds 0 and 100, 150 becomes 100 and -5
    /// becomes 0. If both checks are on and Minimum is above Maximum, Maximum wins.
    /// </summary>
    void SetValue( double value ) {if (this.FWithMin)
      value = System.Math.Max(this.FMin, value);
    if (this.FWithMax)
      value = System.Math.Min(this.FMax, value);
      this.FValue = value;
      // Assigning Text fires the edit's OnChange, so EditChanged checks the formatted text again.
      this.FEdit.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(this.FCategory, value, false);
    if (get_OnChange() != null)
      {
        get_OnChange()(this);
      }
  }
   double GetValue() { double _result = this.FValue;
      return _result; }
   /// <summary>
   /// Only validates and colours the box; Value stays unchanged until the edit loses focus.
   /// </summary>
   void EditChanged(System.Object sender) {this.FValid = Galretia.Units.GeneralTools.IsDouble(this.FEdit.Text, true);
    if (this.FValid)
      {
        this.FEdit.Color = TColor.clWindow;
      }
    else
      {
        this.FEdit.Color = TColor.clRed;
      }
  }
   /// <summary>
   /// Invalid text on exit leaves Value and the red box as they are. Valid text goes through
   /// SetValue, so it is clamped, reformatted and raises OnChange.
   /// </summary>
   void EditExit(System.Object sender) {if (this.FValid)
      {
        this.Value = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetProgramUnit(this.FCategory, Galretia.Units.GeneralTools.StringToFloat(this.FEdit.Text));
      }
  }
   /// <summary>
   /// Defaults to category 1 and an initial value of 0, with no bounds.
   /// </summary>
   public TEditWithValue(TEdit edit):this(edit, 1, 0) {
   }

   public TEditWithValue(TEdit edit,
      int category, double initialValue):this(edit, category, initialValue, 0, 0, false, false) {
   }

   public TEditWithValue(TEdit edit,
      int category, double initialValue, double min, 
        double max, 
      [DefaultParameterValue(true)] bool validatemin, 
      [DefaultParameterValue(true)] bool validatemax) {
    // The edit's own OnChange and OnExit handlers are replaced, so any handlers assigned to it
    // earlier are no longer called.
    FEdit = edit;
     FEdit.OnChange = new TNotifyEvent( EditChanged );
     FEdit.OnExit = new TNotifyEvent( EditExit );
     FValid = false;
     FCategory = category;
     FMin = min;
     FMax = max;
     FWithMin = validatemin;
     FWithMax = validatemax;
     // The first SetValue formats the initial value into the edit. FValid is then set true
     // whatever the check triggered by that assignment found.
     Value = initialValue;
     FValid = true;
  }
  #endregion methods
#region property handlers
  [Browsable(false)]
  public event TNotifyEvent OnChange {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add{ set_OnChange(value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove{ if (get_OnChange() == value) set_OnChange(null); }
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnChange() { return this.FOnChange; } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnChange(TNotifyEvent Value) { this.FOnChange = Value; } 
  [Browsable(false)]
  public int UnitCategory { 
    get { return FCategory;}
    set { FCategory = value; }
  }
  [Browsable(false)]
  public double Value { 
    get { return GetValue();}
    set { SetValue(value); }
  }
  [Browsable(false)]
  public double Minimum { 
    get { return FMin;}
    set { FMin = value; }
  }
  [Browsable(false)]
  public double Maximum { 
    get { return FMax;}
    set { FMax = value; }
  }
  [Browsable(false)]
  public bool ValidateMinimum { 
    get { return FWithMin;}
    set { FWithMin = value; }
  }
  [Browsable(false)]
  public bool ValidateMaximum { 
    get { return FWithMax;}
    set { FWithMax = value; }
  }
  [Browsable(false)]
  public bool ValidInput { 
    get { return FValid;}
  }
  #endregion property handlers
  static TEditWithValue() { RuntimeHelpers.RunClassConstructor(typeof(Units.VCLExtra).TypeHandle);
 }
 } /* TEditWithValue */


} /* Namespace */
