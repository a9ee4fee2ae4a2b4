/*
 * Frame that shows a one-line summary of a TTrainSet and has a close button whose click raises
 * OnCloseClicked with the frame itself as sender. Assigning TrainSet redraws the label at once.
 * RowIndex is a public slot for the owner and is not read here.
 */
#define PUREPASCAL
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Borland.Delphi;
using Borland.Vcl;
using Diamonds;
using Frm_TrainSet.Units;

namespace Frm_TrainSet {
  //Unit Frm_TrainSet$Frm_TrainSet
[TUnitNameAttribute("Frm_TrainSet")]
 public  class TTrainSetFrame : Borland.Vcl.TFrame {
  #region fields
    TNotifyEvent FOnCloseClicked;
    TTrainSet FTrainSet;
    public int RowIndex;
  #endregion fields

#region methods
  public TTrainSetFrame(System.ComponentModel.Component AOwner):base (AOwner) {
  }

  /// <summary>
  /// The frame, not the button, is passed as sender, so a handler can read its RowIndex or
  /// TrainSet.
  /// </summary>
  public void SpeedButton1Click(System.Object Sender) {
    if (get_OnCloseClicked() != null)
      {
        get_OnCloseClicked()(this);
      }
  }
   void SetTrainSet(TTrainSet val) { this.FTrainSet = val;
    Render();
  }
   /// <summary>
   /// For train 2 with three tracks the caption reads "A train set with train 2: 3 tracks". A null
   /// Tracks array counts as 0.
   /// </summary>
   void Render() {this.Label1.Caption = string.Format("A train set with train {0}: {1} tracks", FTrainSet.TrainIndex, FTrainSet.Tracks != null ? FTrainSet.Tracks.Length : 0);
  }
  #endregion methods
#region property handlers
  [Browsable(false)]
  public event TNotifyEvent OnCloseClicked {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add{ set_OnCloseClicked(value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove{ if (get_OnCloseClicked() == value) set_OnCloseClicked(null); }
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnCloseClicked() { return this.FOnCloseClicked; } 
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnCloseClicked(TNotifyEvent Value) { this.FOnCloseClicked = Value; } 
  [Browsable(false)]
  public TTrainSet TrainSet { 
    get { return FTrainSet;} 
    set{SetTrainSet(value); } 
  } 
  #endregion property handlers
  #region auto component fields
  public Borland.Vcl.TLabel Label1;
  public Borland.Vcl.TSpeedButton SpeedButton1;
  #endregion auto component fields
  static TTrainSetFrame() { RuntimeHelpers.RunClassConstructor(typeof(Units.Frm_TrainSet).TypeHandle); }
} /* TTrainSetFrame */


} /* Namespace */
