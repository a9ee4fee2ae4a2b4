/*
 * Lets the user edit the negative and positive branches of a custom function and shows its graph.
 * Every edit goes to a TCustomFunctionVM view model, and the frame redraws from that model's
 * notifications. Each branch has a mode combobox: Value mode shows one edit box, and UserDefined
 * mode shows a point-count spin edit plus a two-column grid of X and Y points. Input is parsed,
 * converted from user units to program units and passed to the model, which raises PropertyChanged
 * with "NegBranch", "PosBranch" or "Validity"; PropChanged then rebuilds the matching controls,
 * repaints the graph or updates the error label. The shared FMade flag gates the handlers, so
 * control changes made while refreshing are not fed back into the model.
 */
using System;
using System.ComponentModel;
using GalreTia;
using Galretia.Units;
using Borland.Vcl;
using ElnoLia.Components;
using Language;
using CustomFunctionVM;

namespace Frm_CustomFunction2
{
	[Borland.Delphi.TUnitNameAttribute("Frm_CustomFunction2")]
	public partial class TFrameCustomFunction : Borland.Vcl.TFrame
	{
		public Borland.Vcl.TPanel Panel1;
		public Borland.Vcl.TPanel Panel2;
		public Borland.Vcl.TPanel pnlNeg;
		public Borland.Vcl.TLabel Label1;
		public Borland.Vcl.TLabel lblUnitsNeg;
		public Borland.Vcl.TLabel Label5;
		/// <summary>
		/// Item order must follow EBranchType, because the change handler casts ItemIndex straight
		/// to the enum and RefreshNegativeBranch writes 0 for Fixed, 1 for Free, 2 for Value and 3
		/// for UserDefined.
		/// </summary>
		public Borland.Vcl.TComboBox cmbNeg;
		public Borland.Vcl.TEdit editValueNeg;
		public ElnoLia.Components.TSpinEditBS spinNeg;
		public Borland.Vcl.TStringGrid sgNeg;
		public Borland.Vcl.TPanel pnlPos;
		public Borland.Vcl.TLabel Label2;
		public Borland.Vcl.TLabel lblUnitsPos;
		public Borland.Vcl.TLabel Label3;
		public Borland.Vcl.TComboBox cmbPos;
		public Borland.Vcl.TEdit editValuePos;
		public ElnoLia.Components.TSpinEditBS spinPos;
		public Borland.Vcl.TStringGrid sgPos;
		public Borland.Vcl.TPanel Panel3;
		public Borland.Vcl.TPaintBox PaintBox1;
		public Language.TTaalbox Taalbox1;
		public Borland.Vcl.TButton Button1;
		public Borland.Vcl.TButton Button2;
		public Borland.Vcl.TLabel lblError;
		public Borland.Vcl.TSpeedButton sbHelp;


		/// <summary>
		/// Gate for all user-input handlers: while false, their changes are not forwarded to the
		/// view model. It defaults to false, so nothing is forwarded until Made is set or the first
		/// VMPropertyChanged completes.
		/// </summary>
		internal bool FMade;
		/// <summary>
		/// View model created in the constructor; every handler reads from and writes to it, and
		/// its PropertyChanged event drives the refresh methods.
		/// </summary>
		internal CustomFunctionVM.TCustomFunctionVM FVM;

		/// <summary>
		/// The selected index is cast through byte to EBranchType, so the combobox order and the
		/// enum order must agree.
		/// </summary>
		public void cmbNegChange(Object Sender)
		{
					if (FMade)
						FVM.ChangeNegBranchType(((CustomFunctionVM.EBranchType) (byte) cmbNeg.ItemIndex));
		}
		

		/// <summary>
		/// True only while editValueNeg has focus; change events are forwarded only then, and the
		/// flag is also passed to GetUserUnit when the box text is formatted.
		/// </summary>
		internal bool editNegActive;

		public void editValueNegChange(Object Sender)
		{
					// Typing is applied only when the frame is ready and the box has focus, so
					// text set by a refresh or by Enter/Exit is ignored.
					if ((FMade & editNegActive)) {
						// FMade is cleared around the update so control changes caused by the
						// model's reply are not sent back.
						FMade = false;
						if ((GeneralTools.IsDouble(editValueNeg.Text, true))) {
							double v = GeneralTools.StringToFloat(editValueNeg.Text);
							// The typed number is in user units and is converted to program units
							// for the function category before it is stored.
							FVM.ChangeNegValue(((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.Functions.Category, v));
						}
						else 
							editValueNeg.Color = Borland.Vcl.TColor.clRed;
						FMade = true;
					}
		}
		

		/// <summary>
		/// Enter and Exit reformat the same branch value and differ only in the focus flag handed
		/// to GetUserUnit.
		/// </summary>
		public void editValueNegEnter(Object Sender)
		{
					editNegActive = true;
					editValueNeg.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, FVM.GetNegativeBranch().Value, editNegActive);
		}
		

		public void editValueNegExit(Object Sender)
		{
					editNegActive = false;
					editValueNeg.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, FVM.GetNegativeBranch().Value, editNegActive);
		}
		

		public void sgNegClick(Object Sender)
		{
					// Any click puts the grid straight into editing, without a second click or key
					// press.
					sgNeg.EditorMode = true;
		}
		

		/// <summary>
		/// Row 0 is the header and shows the axis name followed by its unit in brackets. Every
		/// other row shows one point of the negative branch in user units.
		/// </summary>
		public void sgNegDrawCell(Object Sender, int ACol, int ARow, Borland.Vcl.TRect Rect, Borland.Vcl.TGridDrawState State)
		{
					try {
						string stext = "";
						if ((ARow == 0)) {
							switch ((int) ACol) {
								case 0:
									// The axis name is measured first so the bracketed unit can
									// start just after it, six pixels from the cell's left edge
									// plus the name width.
									int w = ((int) (System.Math.Round((double) sgNeg.Canvas.TextWidth(CustomFunctionVM.TCustomFunctionVM.GiveStringX(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryX)))));
									sgNeg.Canvas.TextOut((Rect.Left + 5), (Rect.Top + 5), CustomFunctionVM.TCustomFunctionVM.GiveStringX(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryX));
									sgNeg.Canvas.Font.Name = "Arial";
									sgNeg.Canvas.TextOut(((Rect.Left + 6) + w), (Rect.Top + 5), " ["+((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.CategoryX, false)+"]");
									break;
								case 1:
									int h = ((int) (System.Math.Round((double) sgNeg.Canvas.TextWidth(CustomFunctionVM.TCustomFunctionVM.GiveStringY(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryY)))));
									sgNeg.Canvas.TextOut((Rect.Left + 5), (Rect.Top + 5), CustomFunctionVM.TCustomFunctionVM.GiveStringY(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryY));
									sgNeg.Canvas.Font.Name = "Arial";
									sgNeg.Canvas.TextOut(((Rect.Left + 6) + h), (Rect.Top + 5), " ["+((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.CategoryY, false)+"]");
									break;
							}
						}
						else {
							// Grid rows are offset by the header, so for example grid row 3 shows
							// XValues[2] and YValues[2].
							if ((ACol == 0)) {
								stext = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryX, FVM.GetNegativeBranch().XValues[ARow - 1], false);
							}
							else 
								if ((ACol == 1)) {
									stext = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryY, FVM.GetNegativeBranch().YValues[ARow - 1], false);
								}
							// Data cells are painted fully here: a white fill, then black Arial
							// text inset by two pixels.
							sgNeg.Canvas.Font.Name = "Arial";
							sgNeg.Canvas.Brush.Color = Borland.Vcl.TColor.clWhite;
							sgNeg.Canvas.FillRect(Rect);
							sgNeg.Canvas.Font.Color = Borland.Vcl.TColor.clBlack;
							sgNeg.Canvas.TextOut((Rect.Left + 2), (Rect.Top + 2), stext);
						}
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
		}
		

		/// <summary>
		/// Supplies the in-place editor with the stored point converted to user units. Column 0
		/// gives X, and any other column gives Y.
		/// </summary>
		public void sgNegGetEditText(Object Sender, int ACol, int ARow, ref string Value)
		{
					if ((ACol == 0))
						Value = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryX, FVM.GetNegativeBranch().XValues[ARow - 1], false);
					else 
						Value = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryY, FVM.GetNegativeBranch().YValues[ARow - 1], false);
		}
		

		/// <summary>
		/// Writes an edited cell back to the negative branch: column 0 sets X, column 1 sets Y, and
		/// row ARow-1 picks the point. Text that does not parse is ignored.
		/// </summary>
		public void sgNegSetEditText(Object Sender, int ACol, int ARow, string Value)
		{
					if (FMade) {
						FMade = false;
						if ((GeneralTools.IsDouble(Value, true))) {
							double v = GeneralTools.StringToFloat(Value);
							switch ((int) ACol) {
								case 0:
									FVM.ChangeNegFunctionXValue(ARow - 1, ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.CategoryX, v));
									break;
								case 1:
									FVM.ChangeNegFunctionYValue(ARow - 1, ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.CategoryY, v));
									break;
							}
						}
						FMade = true;
					}
		}
		

		/// <summary>
		/// Changing the point count lets the model resize the branch. Its NegBranch notification
		/// then resizes the grid through RefreshNegativeBranch.
		/// </summary>
		public void spinNegChange(Object Sender)
		{
					if (FMade)
						FVM.ChangeNegFunctionSize(spinNeg.Value);
		}
		

		public void cmbPosChange(Object Sender)
		{
					if (FMade)
						FVM.ChangePosBranchType(((CustomFunctionVM.EBranchType) (byte) cmbPos.ItemIndex));
		}
		

		/// <summary>
		/// Same role as editNegActive, for the positive branch value box.
		/// </summary>
		internal bool editPosActive;

		/// <summary>
		/// Mirrors editValueNegChange for the positive branch: only focused, ready edits are
		/// parsed, converted to program units and sent.
		/// </summary>
		public void editValuePosChange(Object Sender)
		{
					if ((FMade & editPosActive)) {
						FMade = false;
						if ((GeneralTools.IsDouble(editValuePos.Text, true))) {
							double v = GeneralTools.StringToFloat(editValuePos.Text);
							FVM.ChangePosValue(((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.Functions.Category, v));
						}
						else 
							editValuePos.Color = Borland.Vcl.TColor.clRed;
						FMade = true;
					}
		}
		

		public void editValuePosEnter(Object Sender)
		{
					editPosActive = true;
					editValuePos.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, FVM.GetPositiveBranch().Value, editPosActive);
		}
		

		public void editValuePosExit(Object Sender)
		{
					editPosActive = false;
					editValuePos.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, FVM.GetPositiveBranch().Value, editPosActive);
		}
		

		/// <summary>
		/// Puts the positive grid into editing on click, like sgNegClick.
		/// </summary>
		public void sgPosClick(Object Sender)
		{
					sgPos.EditorMode = true;
		}
		

		/// <summary>
		/// Same layout as sgNegDrawCell, but the data rows come from the positive branch.
		/// </summary>
		public void sgPosDrawCell(Object Sender, int ACol, int ARow, Borland.Vcl.TRect Rect, Borland.Vcl.TGridDrawState State)
		{
					try {
						string stext = "";
						if ((ARow == 0)) {
							switch ((int) ACol) {
								case 0:
									int w = ((int) (System.Math.Round((double) sgPos.Canvas.TextWidth(CustomFunctionVM.TCustomFunctionVM.GiveStringX(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryX)))));
									sgPos.Canvas.TextOut((Rect.Left + 5), (Rect.Top + 5), CustomFunctionVM.TCustomFunctionVM.GiveStringX(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryX));
									sgPos.Canvas.Font.Name = "Arial";
									sgPos.Canvas.TextOut(((Rect.Left + 6) + w), (Rect.Top + 5), " ["+((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.CategoryX, false)+"]");
									break;
								case 1:
									int h = ((int) (System.Math.Round((double) sgPos.Canvas.TextWidth(CustomFunctionVM.TCustomFunctionVM.GiveStringY(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryY)))));
									sgPos.Canvas.TextOut((Rect.Left + 5), (Rect.Top + 5), CustomFunctionVM.TCustomFunctionVM.GiveStringY(CustomFunctionVM.TCustomFunctionVM.CustomFunctionVMMetaClass.Instance, FVM.CategoryY));
									sgPos.Canvas.Font.Name = "Arial";
									sgPos.Canvas.TextOut(((Rect.Left + 6) + h), (Rect.Top + 5), " ["+((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.CategoryY, false)+"]");
									break;
							}
						}
						else {
							if ((ACol == 0)) {
								stext = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryX, FVM.GetPositiveBranch().XValues[ARow - 1], false);
							}
							else 
								if ((ACol == 1)) {
									stext = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryY, FVM.GetPositiveBranch().YValues[ARow - 1], false);
								}
							sgPos.Canvas.Font.Name = "Arial";
							sgPos.Canvas.Brush.Color = Borland.Vcl.TColor.clWhite;
							sgPos.Canvas.FillRect(Rect);
							sgPos.Canvas.Font.Color = Borland.Vcl.TColor.clBlack;
							sgPos.Canvas.TextOut((Rect.Left + 2), (Rect.Top + 2), stext);
						}
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
		}
		

		/// <summary>
		/// Mirrors sgNegGetEditText for the positive branch.
		/// </summary>
		public void sgPosGetEditText(Object Sender, int ACol, int ARow, ref string Value)
		{
					if ((ACol == 0))
						Value = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryX, FVM.GetPositiveBranch().XValues[ARow - 1], false);
					else 
						Value = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.CategoryY, FVM.GetPositiveBranch().YValues[ARow - 1], false);
		}
		

		/// <summary>
		/// Mirrors sgNegSetEditText: column 0 updates X, column 1 updates Y of point ARow-1,
		/// converted to program units.
		/// </summary>
		public void sgPosSetEditText(Object Sender, int ACol, int ARow, string Value)
		{
					if (FMade) {
						FMade = false;
						if ((GeneralTools.IsDouble(Value, true))) {
							double v = GeneralTools.StringToFloat(Value);
							switch ((int) ACol) {
								case 0:
									FVM.ChangePosFunctionXValue(ARow - 1, ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.CategoryX, v));
									break;
								case 1:
									FVM.ChangePosFunctionYValue(ARow - 1, ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetProgramUnit(FVM.CategoryY, v));
									break;
							}
						}
						FMade = true;
					}
		}
		

		/// <summary>
		/// Resizes the positive branch; the PosBranch notification then rebuilds the grid rows.
		/// </summary>
		public void spinPosChange(Object Sender)
		{
					if (FMade)
						FVM.ChangePosFunctionSize(spinPos.Value);
		}
		

		/// <summary>
		/// The graph is rebuilt on every paint, but only while the paint box is visible.
		/// </summary>
		public void PaintBox1Paint(Object Sender)
		{
					if ((PaintBox1.Visible))
						RefreshGraph();
		}
		

		public void spinNegKeyDown(Object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
					// Key 27 closes the form that hosts this frame, and key 13 sets its
					// ModalResult to mrOk, which ends a modal dialog as OK.
					if ((Key == 27))
						Borland.Vcl.Units.Forms.GetParentForm(this, true).Close();
					if ((Key == 13))
						Borland.Vcl.Units.Forms.GetParentForm(this, true).ModalResult = Borland.Vcl.TModalResult.mrOk;
		}
		

		public void spinPosKeyDown(Object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
					if ((Key == 27))
						Borland.Vcl.Units.Forms.GetParentForm(this, true).Close();
					if ((Key == 13))
						Borland.Vcl.Units.Forms.GetParentForm(this, true).ModalResult = Borland.Vcl.TModalResult.mrOk;
		}
		


		/// <summary>
		/// Handler for every view model notification. FMade stays false while the controls are
		/// updated, so their change events do not call back into the model. It is set true again
		/// afterwards even when the refresh throws.
		/// </summary>
		internal void VMPropertyChanged(System.Object Sender, string PropName)
		{
					FMade = false;
					try {
						// Pending messages are processed before the controls are rebuilt.
						Borland.Vcl.Units.Forms.Application.ProcessMessages();
						PropChanged(PropName);
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
					FMade = true;
		}
		

		/// <summary>
		/// Draws into an off-screen bitmap the size of the paint box, filled with its colour, with
		/// the model drawing at scale 1.0. The bitmap is then copied to the visible canvas in a
		/// single step.
		/// </summary>
		internal void RefreshGraph()
		{
					TBitmap b = new TBitmap();
					b.Canvas.Brush.Color = PaintBox1.Color;
					b.Width = PaintBox1.Width;
					b.Height = PaintBox1.Height;
					b.Canvas.FillRect(b.Canvas.ClipRect);
					FVM.Draw(ref b, 1.000000);
					PaintBox1.Canvas.CopyRect(PaintBox1.Canvas.ClipRect, b.Canvas, b.Canvas.ClipRect);
		}
		

		/// <summary>
		/// Shows at most one error. An invalid current function (FunctionIndex in range) wins;
		/// otherwise the first invalid function in the list is shown. For example, with three
		/// functions where the current one, index 1, is valid and index 2 is invalid, index 2 is
		/// reported. The message is prefixed with the function name when it has one.
		/// </summary>
		internal void RefreshValidity()
		{
					try {
						this.lblError.Visible = false;
						if ((this.VM.FunctionIndex >= 0 & this.VM.FunctionIndex < this.VM.Functions.Count) && !this.VM.FunctionsValidity[this.VM.FunctionIndex].Valid) {
							if ((System.String.IsNullOrEmpty(this.VM.Functions.GetXYFunction(this.VM.FunctionIndex).Name)))
								this.lblError.Caption = this.VM.FunctionsValidity[this.VM.FunctionIndex].Reason;
							else 
								this.lblError.Caption = this.VM.Functions.GetXYFunction(this.VM.FunctionIndex).Name+" : "+this.VM.FunctionsValidity[this.VM.FunctionIndex].Reason;
							this.lblError.Visible = true;
						}
						int i = 0;
						// The loop stops as soon as the label becomes visible; a null validity
						// array counts as empty.
						while (!this.lblError.Visible && i < (this.VM.FunctionsValidity != null ? this.VM.FunctionsValidity.Length : 0)) {
							if (!this.VM.FunctionsValidity[i].Valid) {
								if ((System.String.IsNullOrEmpty(this.VM.Functions.GetXYFunction(i).Name)))
									this.lblError.Caption = this.VM.FunctionsValidity[i].Reason;
								else 
									this.lblError.Caption = this.VM.Functions.GetXYFunction(i).Name+" : "+this.VM.FunctionsValidity[i].Reason;
								this.lblError.Visible = true;
							}
							i++;
						}
						// Button1 is enabled only when no error is shown.
						this.Button1.Enabled = !this.lblError.Visible;
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
		}
		

		/// <summary>
		/// Exposes the frame's view model; the setter only replaces the field and does not move the
		/// PropertyChanged subscription from the constructor's model.
		/// </summary>
		[Browsable(false)]
		public CustomFunctionVM.TCustomFunctionVM VM
		{
			get
			{
				CustomFunctionVM.TCustomFunctionVM result = FVM;
				return result;
			}
			set
			{
				FVM = value;
			}
		}
		/// <summary>
		/// Lets the owner switch input forwarding on or off through FMade.
		/// </summary>
		[Browsable(false)]
		public bool Made
		{
			get
			{
				bool result = FMade;
				return result;
			}
			set
			{
				FMade = value;
			}
		}
		

		/// <summary>
		/// The language box is loaded first and then handed to the new view model, which gets its
		/// notification handler hooked before it is returned to any caller.
		/// </summary>
		public TFrameCustomFunction(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Taalbox1.Execute(((byte) (Diamonds.Units.MainInterface.MainFormInterface.GetLanguage())), false, Diamonds.Units.MainInterface.MainFormInterface.GetDirectoryTaalbox());
			FVM = new CustomFunctionVM.TCustomFunctionVM();
			FVM.PropertyChanged += VMPropertyChanged;
			FVM.Taalbox = Taalbox1;
		}
		

		/// <summary>
		/// Dispatches on the exact, case-sensitive property name. Branch changes rebuild that
		/// branch's controls and repaint the graph, "Validity" refreshes the error label, and other
		/// names are ignored.
		/// </summary>
		public void PropChanged(string PropName)
		{
					if ((Borland.Vcl.Units.SysUtils.CompareStr(PropName, "PosBranch") == 0)) {
						RefreshPositiveBranch();
						PaintBox1.Repaint();
					}
					else 
						if ((Borland.Vcl.Units.SysUtils.CompareStr(PropName, "NegBranch") == 0)) {
							RefreshNegativeBranch();
							PaintBox1.Repaint();
						}
						else 
							if ((Borland.Vcl.Units.SysUtils.CompareStr(PropName, "Validity") == 0))
								RefreshValidity();
		}
		

		/// <summary>
		/// Sets the negative branch combobox and shows only the controls its mode needs. Fixed and
		/// Free hide every input, Value shows the edit box with units, and UserDefined shows the
		/// spin edit and the grid.
		/// </summary>
		public void RefreshNegativeBranch()
		{
					try {
						CustomFunctionVM.TBranchInformation br = FVM.GetNegativeBranch();
						switch (br.BranchType) {
							case CustomFunctionVM.EBranchType.Fixed:
								cmbNeg.ItemIndex = 0;
								editValueNeg.Visible = false;
								Label5.Visible = false;
								lblUnitsNeg.Visible = false;
								sgNeg.Visible = false;
								spinNeg.Visible = false;
								break;
							case CustomFunctionVM.EBranchType.Free:
								cmbNeg.ItemIndex = 1;
								editValueNeg.Visible = false;
								Label5.Visible = false;
								lblUnitsNeg.Visible = false;
								sgNeg.Visible = false;
								spinNeg.Visible = false;
								break;
							case CustomFunctionVM.EBranchType.Value:
								cmbNeg.ItemIndex = 2;
								editValueNeg.Visible = true;
								Label5.Visible = false;
								lblUnitsNeg.Visible = true;
								sgNeg.Visible = false;
								spinNeg.Visible = false;
								// The stored program-unit value is shown in user units; a negative
								// value marks the box red, and anything else restores the window
								// colour.
								editValueNeg.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, br.Value, editNegActive);
								if ((br.Value < 0))
									editValueNeg.Color = Borland.Vcl.TColor.clRed;
								else 
									editValueNeg.Color = Borland.Vcl.TColor.clWindow;
								lblUnitsNeg.Caption = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.Functions.Category, false);
								// Checking for a closing parenthesis appends the unit suffix to
								// the caption only once, not on every refresh.
								if (!(Caption.EndsWith(")")))
									Caption = Caption+" ("+lblUnitsNeg.Caption+")";
								break;
							case CustomFunctionVM.EBranchType.UserDefined:
								cmbNeg.ItemIndex = 3;
								editValueNeg.Visible = false;
								Label5.Visible = true;
								lblUnitsNeg.Visible = false;
								sgNeg.Visible = true;
								spinNeg.Visible = true;
								// With no points stored the count is 0. The grid gets one extra
								// row for the header, so three points give four rows.
								spinNeg.Value = br.XValues != null ? br.XValues.Length : 0;
								sgNeg.RowCount = spinNeg.Value + 1;
								sgNeg.FixedRows = 1;
								sgNeg.Repaint();
								break;
						}
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
		}
		

		/// <summary>
		/// Same mode handling as RefreshNegativeBranch for the positive branch, except the Value
		/// case does not add units to the caption.
		/// </summary>
		public void RefreshPositiveBranch()
		{
					try {
						CustomFunctionVM.TBranchInformation br = FVM.GetPositiveBranch();
						switch (br.BranchType) {
							case CustomFunctionVM.EBranchType.Fixed:
								cmbPos.ItemIndex = 0;
								editValuePos.Visible = false;
								Label3.Visible = false;
								lblUnitsPos.Visible = false;
								sgPos.Visible = false;
								spinPos.Visible = false;
								break;
							case CustomFunctionVM.EBranchType.Free:
								cmbPos.ItemIndex = 1;
								editValuePos.Visible = false;
								Label3.Visible = false;
								lblUnitsPos.Visible = false;
								sgPos.Visible = false;
								spinPos.Visible = false;
								break;
							case CustomFunctionVM.EBranchType.Value:
								cmbPos.ItemIndex = 2;
								editValuePos.Visible = true;
								Label3.Visible = false;
								lblUnitsPos.Visible = true;
								sgPos.Visible = false;
								spinPos.Visible = false;
								editValuePos.Text = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUserUnit(FVM.Functions.Category, br.Value, editPosActive);
								if ((br.Value < 0))
									editValuePos.Color = Borland.Vcl.TColor.clRed;
								else 
									editValuePos.Color = Borland.Vcl.TColor.clWindow;
								lblUnitsPos.Caption = ((TBasicUnits) Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters()).GetUnits(FVM.Functions.Category, false);
								break;
							case CustomFunctionVM.EBranchType.UserDefined:
								cmbPos.ItemIndex = 3;
								editValuePos.Visible = false;
								Label3.Visible = true;
								lblUnitsPos.Visible = false;
								sgPos.Visible = true;
								spinPos.Visible = true;
								// The point count is 0 when XValues is null, and the grid keeps
								// one header row above the points.
								spinPos.Value = br.XValues != null ? br.XValues.Length : 0;
								sgPos.RowCount = spinPos.Value + 1;
								sgPos.FixedRows = 1;
								sgPos.Repaint();
								break;
						}
					}catch(Exception e) {
						TErrorbox.ShowForm(TErrorbox.Settings.LogFileName, e, "");
					}
		}
		
	}
}
