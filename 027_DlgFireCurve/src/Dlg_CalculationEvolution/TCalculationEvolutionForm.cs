/*
 * Progress dialog for a long calculation, with up to three progress bars and caption labels that
 * calling code updates through the IEvolutionForm methods. Each progress or caption update either
 * pumps the message queue or repaints at once, so the window stays current and the stop button can
 * be clicked while the caller keeps working. The stop button only sets StoppedCalculation, and the
 * caller must poll IsStoppedCalculation to notice it. dlgsetup chooses between a compact layout
 * and a taller one that shows Panel2.
 */
#define PUREPASCAL
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Dlg_CalculationEvolution.Units;
using Diamonds;

namespace Dlg_CalculationEvolution {
  //Unit Dlg_CalculationEvolution$Dlg_CalculationEvolution
[TUnitNameAttribute("Dlg_CalculationEvolution")]
 public  class TCalculationEvolutionForm : TForm, IEvolutionForm {
  #region methods
  public TCalculationEvolutionForm(System.ComponentModel.Component AOwner):base(AOwner) {
  }

  [TIdentifierAttribute("CreateNew")]
  public TCalculationEvolutionForm(System.ComponentModel.Component AOwner,
    [DefaultParameterValue(0)] int Dummy, TCustomForm.__n0be0df517a220723ab663310 createNewMarker) : base(AOwner, Dummy, createNewMarker) {
  }
  #endregion methods
  public void SpeedButton1Click(System.Object Sender) {
    StoppedCalculation = true;
  }

  /// <summary>
  /// Resets the stop flag and starts in the compact layout. Label5 is not cleared here.
  /// </summary>
  public void FormCreate(System.Object Sender) {
    StoppedCalculation = false;
    this.dlgsetup(false);
    Label1.Caption = "";
    Label2.Caption = "";
    Label3.Caption = "";
  }

  /// <summary>
  /// Runs on every activation, not only the first, so the language and the bar colours are applied
  /// again each time.
  /// </summary>
  public void FormActivate(System.Object Sender) {
    Taalbox1.Execute((byte)Diamonds.Units.MainInterface.MainFormInterface.GetLanguage(), false, Diamonds.Units.MainInterface.MainFormInterface.GetDirectoryTaalbox());
    Galretia.Units.GeneralTools.SetDefaultColorProgressBar(ProgressBar1);
    Galretia.Units.GeneralTools.SetDefaultColorProgressBar(ProgressBar2);
    Galretia.Units.GeneralTools.SetDefaultColorProgressBar(ProgressBar3);
  }

  public void Panel1MouseDown(System.Object Sender, 
    TMouseButton Button, TShiftState Shift, int X, int Y) {
    // Mouse capture is released before message 274, with parameter 61458, is sent to the form's
    // own handle.
    Windows.ReleaseCapture();
    Windows.SendMessage(Handle, 274, 61458, IntPtr.Zero);
  }
  /// <summary>
  /// Lets other code set the local progress bar by sending message 1025 with the position in
  /// WParam.
  /// </summary>
  [MessageMethod(1025)] 
  public virtual void CMProgressLocal(ref TMessage Msg) {
      this.SetProgressPositionForLocalCalculation(( int ) (Msg.WParam));
  }
  public void dlgsetup([DefaultParameterValue(false)] bool buckling) {
    // Buckling layout: the form is 100 pixels taller, Panel1 moves down to top 100, and Panel2 is
    // shown with the caption from language string 681.
    if (buckling)
      {
        Width = 552;
        Height = 301;
        Panel1.Top = 100;
        Panel1.Left = 44;
        Panel1.Width = 463;
        Panel1.Height = 188;
        Panel2.Visible = true;
        Label4.Caption = Diamonds.Units.MainInterface.MainFormInterface.GetLanguageString(681);
      }
    else
      {
        // Compact layout: Panel1 sits at 8,8, and 8 plus its height of 188 gives 196, which fits
        // inside the 201-pixel form.
        Width = 552;
        Height = 201;
        Panel1.Top = 8;
        Panel1.Left = 8;
        Panel1.Width = 536;
        Panel1.Height = 188;
        Panel2.Visible = false;
      }
  }

  /// <summary>
  /// Pumping messages first lets a pending stop-button click run SpeedButton1Click before the flag
  /// is read.
  /// </summary>
  public bool IsStoppedCalculation() { bool _result = false;
    Forms.Application.ProcessMessages();
    _result = StoppedCalculation;
    return _result; }
  /// <summary>
  /// Unlike the stop button, this also stops the main form's timer.
  /// </summary>
  public void StopCalculation() {
    StoppedCalculation = true;
    Diamonds.Units.MainInterface.MainFormInterface.StopTimer();
  }

    internal bool StoppedCalculation;
   
  public void SetProgressPositionForGlobalCalculation(int NewPosition) {

    // Skipping unchanged positions avoids a repaint and a message pump each time the caller
    // reports the same position again.
    if (NewPosition != ProgressBar1.Position)
      {
        ProgressBar1.Position = NewPosition;
        Forms.Application.ProcessMessages();
      }
  }
  public void SetProgressPositionForLocalCalculation(int NewPosition) {

    if (NewPosition != ProgressBar2.Position)
      {
        ProgressBar2.Position = NewPosition;
        Forms.Application.ProcessMessages();
      }
  }
  public void SetProgressPositionForTopCalculation(int NewPosition) {
    if (NewPosition != ProgressBar3.Position)
      {
        ProgressBar3.Position = NewPosition;
        Forms.Application.ProcessMessages();
      }
  }
  /// <summary>
  /// The form is refreshed first and then the label, so the new caption paints at once instead of
  /// waiting for the message loop.
  /// </summary>
  public void SetCommentForGlobalCalculation(string Text) {
    Label1.Caption = Text;
    Refresh();
    Label1.Refresh();
  }

  /// <summary>
  /// The same as the global comment, but for Label2.
  /// </summary>
  public void SetCommentForLocalCalculation(string Text) {
    Label2.Caption = Text;
    Refresh();
    Label2.Refresh();
  }

  /// <summary>
  /// The same pattern for Label3, which FormCreate also clears.
  /// </summary>
  public void SetSecondaryComment(string Text) {
    Label3.Caption = Text;
    Refresh();
    Label3.Refresh();
  }

  /// <summary>
  /// The same pattern for Label5.
  /// </summary>
  public void SetCommentForTopCalculation(string Text) {
    Label5.Caption = Text;
    Refresh();
    Label5.Refresh();
  }

  #region auto component fields
  public Borland.Vcl.TPanel Panel1;
  public Borland.Vcl.TLabel Label1;
  public Borland.Vcl.TProgressBar ProgressBar1;
  public Borland.Vcl.TLabel Label2;
  public Borland.Vcl.TProgressBar ProgressBar2;
  public Borland.Vcl.TLabel Label3;
  public Borland.Vcl.TSpeedButton SpeedButton1;
  public Language.TTaalbox Taalbox1;
  public Borland.Vcl.TPanel Panel2;
  public Borland.Vcl.TProgressBar ProgressBar3;
  public Borland.Vcl.TLabel Label4;
  public Borland.Vcl.TLabel Label5;
  #endregion auto component fields
  static TCalculationEvolutionForm() { RuntimeHelpers.RunClassConstructor(typeof(Units.Dlg_CalculationEvolution).TypeHandle); }
} /* TCalculationEvolutionForm */


} /* Namespace */
