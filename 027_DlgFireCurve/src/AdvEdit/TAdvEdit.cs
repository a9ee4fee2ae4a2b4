/*
 * Edit box that holds a number in program units and shows it in the user's units for one category,
 * converting in both directions through the shared UnitsParameters. Typing feeds EditChanged,
 * which parses the text and stores it through ExactValue. Setting ExactValue colours the box red
 * when the value is past an enabled bound and, unless suppressed, rewrites the text through
 * EditExit. FMade and FDoEditExit are the two guards that keep these paths from triggering each
 * other in a loop.
 */
#define PUREPASCAL
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using AdvEdit.Units;
using Borland.Delphi;
using Borland.Vcl;
using Diamonds;
namespace AdvEdit {
  //Unit AdvEdit$AdvEdit
[TUnitNameAttribute("AdvEdit")]
 public  partial class TAdvEdit : TEdit {
  /// <summary>
  /// The handlers are wired before the first ExactValue assignment. FDoEditExit is off during that
  /// assignment, so no text is formatted, and FMade is set last, so change events raised while the
  /// box is being built are ignored.
  /// </summary>
  public TAdvEdit(Component AParent):base(AParent) {
     OnEnter = new TNotifyEvent( EditEnter );
     OnChange = new TNotifyEvent( EditChanged );
     OnExit = new TNotifyEvent( EditExit );
     this.FDoEditExit = false;
     this.ExactValue = 0.0;
     this.FDoEditExit = true;
     this.FMade = true;
  }

    bool FMade;
    bool FDoEditExit;
    double FValue;
    double FMin;
    double FMax;
    bool FWithMin;
    bool FWithMax;
    int FCategory;
    TNotifyEvent FOnValueChanged;
    /// <summary>
    /// Shared by every instance and read on each edit, enter and exit, so it must be assigned
    /// before the user works with any box.
    /// </summary>
    public static GalreTia.TBasicUnits UnitsParameters;
  double get_value() { double _result = this.FValue;
    return _result; }
  void set_value(double value ) { this.FValue = value;
    if (this.FWithMin && value < this.FMin)
      {
         base.Color = TColor.clRed;
      }
    else if (this.FWithMax && value > this.FMax)
      {
         base.Color = TColor.clRed;
      }
    else
      {
         base.Color = TColor.clWindow;
      }
    // Off while the user is typing, so the text being entered is not replaced by the formatted
    // value.
    if (this.FDoEditExit)
      {
        this.EditExit(this);
      }
    // The event holds one handler and is raised on every assignment, even when the value has not
    // changed.
    if (get_OnValueChanged() != null)
      {
        get_OnValueChanged()(this);
      }
  }
   void EditChanged(System.Object sender) {if (this.FMade)
      {
        if ( Galretia.Units.GeneralTools.IsDouble(base.Text, true ) )
          {
            this.FDoEditExit = false;
            // The text is read in the category's user unit and converted to program units before
            // it is stored.
            this.ExactValue = UnitsParameters.GetProgramUnit(this.FCategory, Galretia.Units.GeneralTools.StringToFloat(base.Text));
            this.FDoEditExit = true;
          }
        else
          {
             base.Color = TColor.clRed;
          }
      }
  }
   /// <summary>
   /// Clearing FMade keeps the Text assignment below from re-entering EditChanged and parsing the
   /// formatted string again. The earlier flag is restored even if formatting throws.
   /// </summary>
   void EditExit(System.Object sender) {bool made = this.FMade; this.FMade = false;
    try{
      base.Text = UnitsParameters.GetUserUnit(this.FCategory, this.ExactValue, false);
       base.Color = ((this.FWithMin && this.ExactValue < this.FMin) || (this.FWithMax && this.ExactValue > this.FMax)) ? TColor.clRed : TColor.clWindow;
    }finally{this.FMade = made;}
  }

   void EditEnter(System.Object sender) {bool made = this.FMade; this.FMade = false;
    try{
      // Formats the same way as EditExit except for the third argument. Selecting all lets new
      // typing replace the whole value.
      base.Text = UnitsParameters.GetUserUnit(this.FCategory, this.ExactValue, true);
       base.SelectAll();
    }finally{this.FMade = made;}
  }
  #region property handlers
[Browsable(false)]
  public bool DoEvents { 
    get { return FMade;}
     set { FMade = value; }
  }
  [Browsable(true)]
  public double ExactValue { 
    get { return get_value();} 
    set { set_value(value); } 
  }
  [Browsable(true)]
  public bool WithMinimum { 
    get { return FWithMin;} 
    set{ FWithMin = value; } 
  }
  [Browsable(true)]
  public double Minimum { 
    get { return FMin;} 
    set{ FMin = value; } 
  }
  [Browsable(true)]
  public bool WithMaximum { 
    get { return FWithMax;} 
    set{ FWithMax = value; } 
  }
  [Browsable(true)]
  public double Maximum { 
    get { return FMax;} 
    set{ FMax = value; } 
  }
  [Browsable(true)]
  public int UnitCategory { 
    get { return FCategory;} 
    set{ FCategory = value; } 
  }
  public event TNotifyEvent OnValueChanged { 
    [MethodImpl(MethodImplOptions.Synchronized)]
    add{ set_OnValueChanged(value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove{ if (get_OnValueChanged() == value) set_OnValueChanged(null); }
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnValueChanged() { return this.FOnValueChanged; } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnValueChanged(TNotifyEvent Value) { this.FOnValueChanged = Value; } 
  #endregion property handlers
  /// <summary>
  /// Forces the unit's class constructor to run before this type is first used.
  /// </summary>
  static TAdvEdit() { RuntimeHelpers.RunClassConstructor(typeof(Units.AdvEdit).TypeHandle);
 }
 } /* TAdvEdit */


} /* Namespace */
