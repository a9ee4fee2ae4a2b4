/*
 * Gives the view model a single-listener property-change notification, plus helpers that hand
 * object operations to TObjectHelper. Subscribing through the event stores the handler in
 * FPropChanged, and OnPropertyChanged calls that stored handler with this object and the property
 * name.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Delphi.Classes;
using ViewModel;
namespace ViewModel
{
  [TUnitName("ViewModel")]
  public partial class TViewModel
  {
    protected internal void OnPropertyChanged(String name)
    {
      // With no subscriber nothing is called, so raising a change before anyone listens does
      // nothing.
      if (this.FPropChanged != null)
        this.FPropChanged(this, name);
    }

    internal TNotifyPropertyChanged FPropChanged;
    [System.ComponentModel.Browsable(false)]
    public event TNotifyPropertyChanged PropertyChanged
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { this.set_PropertyChanged(value); }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Removal clears the field only when the given delegate is the one stored, so removing any
        // other delegate leaves the current handler in place.
        if (this.FPropChanged == value)
          this.set_PropertyChanged(null);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyPropertyChanged get_PropertyChanged()
    {
      return FPropChanged;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_PropertyChanged(TNotifyPropertyChanged Value)
    {
      this.FPropChanged = Value;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public Object FieldAddress(String AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TViewModel()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ViewModel.Units.ViewModel).TypeHandle);
    }

    public TViewModel()
    {
    }
  }
}
