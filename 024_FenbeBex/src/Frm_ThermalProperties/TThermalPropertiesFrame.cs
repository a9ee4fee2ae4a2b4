/*
 * Shows and edits a material's thermal properties (heat capacity and conductivity laws and an
 * emissivity value) inside a frame, for whichever standard FStandardList currently selects.
 * Assigning Material or StandardList runs ReloadProperties, which fills the two combo boxes with
 * the laws allowed for the material type, then SetUp sets which controls are visible and enabled,
 * and UpdateGraphics redraws both preview charts. Combo, edit-box and button handlers write the
 * user's choice back into the material and redraw. FAllowEvents is shared by every handler and
 * turns them off while a reload writes to the controls. Taalbox and StandardList must be assigned
 * before a non-null material, because reloading reads both without a null check.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using FenbeBex.View.Units;
using Dlg_FunctionEditor;

namespace Frm_ThermalProperties
{
	[TUnitName("Frm_ThermalProperties")]
	public partial class TThermalPropertiesFrame : TFrame
	{
		public TImage imgCapacity;
		public TImage imgConductivity;
		public TEdit edtEmissivity;
		public TLabel lblCapacity;
		public TComboBox cbCapacityType;
		public TComboBox cbConductivityType;
		public TLabel lblConductivity;
		public TLabel lblEmissivity;
		public TPanel pnlBorder;
		public TSpeedButton sbEditCapacity;
		public TSpeedButton sbEditConductivity;
		public TLabel Label1;
		public TLabel Label2;
		/// <summary>
		/// Material being edited. When it is null, the frame only draws empty charts and hides the
		/// edit buttons.
		/// </summary>
		internal TMaterial FMaterial;
		/// <summary>
		/// Capacity laws offered for the current material type, in the same order as the items of
		/// cbCapacityType, so an ItemIndex maps straight into this array.
		/// </summary>
		internal ECapacityType[] FAvailableCapacity;
		internal EConductivityType[] FAvailableConductivity;
		/// <summary>
		/// Re-entrancy guard: when false, every change handler returns at once, so control updates
		/// made during a reload or a value write do not trigger more writes.
		/// </summary>
		internal bool FAllowEvents;
		internal Language.TTaalbox FTaalbox;
		internal TGalretiaParameters FUnits;
		internal TMaterialStandardList FStandardList;

		/// <summary>
		/// Replaces both arrays with the laws allowed for MaterialType: five each for concrete,
		/// four each for both steel kinds, and two for any other type. Index 0 is ctNone in every
		/// case, which LoadLocalProperties relies on as its fallback selection, and
		/// ctCustomFunction is always last.
		/// </summary>
		internal static void LoadAvailableFunctions(MaterialType MaterialType, ref ECapacityType[] AvailableCapacity, ref EConductivityType[] AvailableConductivity)
		{
			switch (MaterialType)
			{
				case MaterialType.Concrete:

					global::System.Array.Resize(ref AvailableCapacity, 5);

					AvailableCapacity[0] = ECapacityType.ctNone;
					AvailableCapacity[1] = ECapacityType.ctEN1992_2004_1_2_3_2_T;
					AvailableCapacity[2] = ECapacityType.ctEN1992_2004_1_2_3_2_ConstantSpecific;
					AvailableCapacity[3] = ECapacityType.ctEN1992_2004_1_2_3_2_ConstantVolume;
					AvailableCapacity[4] = ECapacityType.ctCustomFunction;

					global::System.Array.Resize(ref AvailableConductivity, 5);

					AvailableConductivity[0] = EConductivityType.ctNone;
					AvailableConductivity[1] = EConductivityType.ctEN1992_2004_1_2_3_1_Upper;
					AvailableConductivity[2] = EConductivityType.ctEN1992_2004_1_2_3_1_Lower;
					AvailableConductivity[3] = EConductivityType.ctEN1992_2004_1_2_3_1_Average;
					AvailableConductivity[4] = EConductivityType.ctCustomFunction;
					break;

				case MaterialType.Steel:
				case MaterialType.ReinforcingSteel:

					global::System.Array.Resize(ref AvailableCapacity, 4);

					AvailableCapacity[0] = ECapacityType.ctNone;
					AvailableCapacity[1] = ECapacityType.ctEN1993_1_2_2005;
					AvailableCapacity[2] = ECapacityType.ctEN1993_1_2_2005_2;
					AvailableCapacity[3] = ECapacityType.ctCustomFunction;

					global::System.Array.Resize(ref AvailableConductivity, 4);

					AvailableConductivity[0] = EConductivityType.ctNone;
					AvailableConductivity[1] = EConductivityType.ctEN1993_1_2_2005;
					AvailableConductivity[2] = EConductivityType.ctEN1993_1_2_2005_2;
					AvailableConductivity[3] = EConductivityType.ctCustomFunction;
					break;

				default:

					global::System.Array.Resize(ref AvailableCapacity, 2);

					AvailableCapacity[0] = ECapacityType.ctNone;
					AvailableCapacity[1] = ECapacityType.ctCustomFunction;

					global::System.Array.Resize(ref AvailableConductivity, 2);

					AvailableConductivity[0] = EConductivityType.ctNone;
					AvailableConductivity[1] = EConductivityType.ctCustomFunction;
					break;
			}
		}

		/// <summary>
		/// Combo handler: maps the selected row through FAvailableCapacity, stores that law on the
		/// material for the current standard, shows the edit button only for ctCustomFunction, and
		/// redraws. An index outside the array hides the button and stores nothing.
		/// </summary>
		public void ChangeCapacityType(object Sender)
		{
			if (!FAllowEvents)
			{
				return;
			}
			if ((cbCapacityType.ItemIndex >= 0) && (cbCapacityType.ItemIndex < (FAvailableCapacity?.Length ?? 0)))
			{
				sbEditCapacity.Visible = (FAvailableCapacity[cbCapacityType.ItemIndex] == ECapacityType.ctCustomFunction);
				FMaterial?.set_CapacityType(FStandardList.Standard, FAvailableCapacity[cbCapacityType.ItemIndex]);
			}
			else
			{
				sbEditCapacity.Visible = false;
			}

			UpdateGraphics();
		}

		/// <summary>
		/// Same as ChangeCapacityType, but for the conductivity combo, FAvailableConductivity and
		/// the conductivity edit button.
		/// </summary>
		public void ChangeConductivityType(object Sender)
		{
			if (!FAllowEvents)
				return;
			if ((cbConductivityType.ItemIndex >= 0) && (cbConductivityType.ItemIndex < (FAvailableConductivity?.Length ?? 0)))
			{
				sbEditConductivity.Visible = (FAvailableConductivity[cbConductivityType.ItemIndex] == EConductivityType.ctCustomFunction);
				FMaterial?.set_ConductivityType(FStandardList.Standard, FAvailableConductivity[cbConductivityType.ItemIndex]);
			}
			else
			{
				sbEditConductivity.Visible = false;
			}

			UpdateGraphics();
		}

		/// <summary>
		/// Parses the emissivity edit box into the material, switching FAllowEvents off during the
		/// write. If an emissivity is already stored, that value is the fallback for bad input and
		/// the bounds are 0 to 1. Otherwise the fallback is 1.0 and the bounds are 0.001 to 1. Both
		/// bounds are exclusive, so typing 0.5 is stored and a value on a bound is replaced by the
		/// fallback.
		/// </summary>
		public void ModifyEmissivity(object Sender)
		{
			if (!FAllowEvents)
				return;
			FAllowEvents = false;

			if (FMaterial != null)
			{
				// Resets the font colour; ExtractValue marks invalid input through the background
				// colour instead.
				edtEmissivity.Font.Color = TColor.clBlack;
				if (FMaterial.Exists("Emissivity", FStandardList.Standard, false, false))
					FMaterial.set_Emissivity(FStandardList.Standard, ExtractValue(ref edtEmissivity, FMaterial.get_Emissivity(FStandardList.Standard), 0.0, 1.0));
				else
					FMaterial.set_Emissivity(FStandardList.Standard, ExtractValue(ref edtEmissivity, 1.0, 0.001, 1.0));
			}

			FAllowEvents = true;
		}

		/// <summary>
		/// Opens the function editor on the stored custom capacity curve, or on null if none exists
		/// yet, offering linear and spline interpolation. The result is stored only when the dialog
		/// returns mrOk. It reads FMaterial without a null check, and SetUp hides this button when
		/// there is no material.
		/// </summary>
		public void EditCustomCapacity(object Sender)
		{
			TFunctionEditorForm frm;
			TFunctionData fdata;
			if (FMaterial.Exists("CustomCapacityFunction", FStandardList.Standard, false, false))
			{
				fdata = FMaterial.get_CustomCapacityData(FStandardList.Standard);
			}
			else
			{
				fdata = null;
			}
			frm = new TFunctionEditorForm(fdata, new TAxisThermal(EThermalProperties.tpCapacity), new Interpolation[]{Interpolation.Linear, Interpolation.Spline});
			frm.Taalbox = Taalbox;
			frm.Units = this.Units;
			if (frm.ShowModal() == Controls.mrOk)
			{
				FMaterial.set_CustomCapacityData(FStandardList.Standard, frm.FunctionData);
				UpdateGraphics();
			}
		}

		/// <summary>
		/// Same as EditCustomCapacity, but for the custom conductivity curve and a conductivity
		/// axis.
		/// </summary>
		public void EditCustomConductivity(object Sender)
		{
			TFunctionEditorForm frm;
			TFunctionData fdata;
			if (FMaterial.Exists("CustomConductivityFunction", FStandardList.Standard, false, false))
			{
				fdata = FMaterial.get_CustomConductivityData(FStandardList.Standard);
			}
			else
			{
				fdata = null;
			}
			frm = new TFunctionEditorForm(fdata, new TAxisThermal(EThermalProperties.tpConductivity), new Interpolation[]{Interpolation.Linear, Interpolation.Spline});
			frm.Taalbox = Taalbox;
			frm.Units = this.Units;
			if (frm.ShowModal() == Controls.mrOk)
			{
				FMaterial.set_CustomConductivityData(FStandardList.Standard, frm.FunctionData);
				UpdateGraphics();
			}
		}

		/// <summary>
		/// Rebuilds both combo lists from the material type and selects the stored law. If the
		/// stored law is not offered for this type, it is reset to ctNone and row 0 is selected.
		/// For example, a steel material holding a concrete conductivity law ends up showing and
		/// storing ctNone. The item names come from Taalbox, so Taalbox must already be set.
		/// </summary>
		internal void LoadLocalProperties()
		{
			if (FMaterial != null)
			{
				LoadAvailableFunctions(FMaterial.MaterialType, ref FAvailableCapacity, ref FAvailableConductivity);
				cbCapacityType.Clear();

				int Index = -1;
				for (int i = 0; i < (FAvailableCapacity?.Length ?? 0); i++)
				{
					cbCapacityType.Items.Add(GetCapacityName(FAvailableCapacity[i]));
					// Index keeps the last matching row. The property check runs with both flags
					// true here, unlike the handlers, which use false.
					if (FMaterial.Exists("Capacitytype", FStandardList.Standard, true, true) && (FMaterial.get_CapacityType(FStandardList.Standard) == FAvailableCapacity[i]))
						Index = i;
				}
				if (Index >= 0)
					cbCapacityType.ItemIndex = Index;
				else
				{
					if (FMaterial.Exists("Capacitytype", FStandardList.Standard, true, true))
						FMaterial.set_CapacityType(FStandardList.Standard, ECapacityType.ctNone);
					cbCapacityType.ItemIndex = 0;
				}

				cbConductivityType.Clear();

				Index = -1;
				for (int i = 0; i < (FAvailableConductivity?.Length ?? 0); i++)
				{
					cbConductivityType.Items.Add(this.GetConductivityName(FAvailableConductivity[i]));
					if (FMaterial.Exists("Conductivitytype", FStandardList.Standard, true, true) && (FMaterial.get_ConductivityType(FStandardList.Standard) == FAvailableConductivity[i]))
						Index = i;
				}
				if (Index >= 0)
					cbConductivityType.ItemIndex = Index;
				else
				{
					if (FMaterial.Exists("Conductivitytype", FStandardList.Standard, true, true))
						FMaterial.set_ConductivityType(FStandardList.Standard, EConductivityType.ctNone);
					cbConductivityType.ItemIndex = 0;
				}
				// Emissivity is filled by a shared helper rather than parsed, so a reload does not
				// go through ExtractValue.
				Common.SetPropertyEdit("Emissivity", FMaterial, this.FStandardList.Standard, edtEmissivity, null, Units);
			}

		}

		/// <summary>
		/// Sets control visibility and enabling for the current material. With no material, only
		/// the two edit buttons are hidden. Material IDs in a fixed list of twelve hide the
		/// selectors, charts and edit buttons and show Label2. One further ID hides the
		/// conductivity controls and shows Label1.
		/// </summary>
		internal void SetUp()
		{
			if (FMaterial == null)
			{
				sbEditCapacity.Hide();
				sbEditConductivity.Hide();
			}
			else
			{
				// Compares the material's GUID string against fixed IDs, so this result depends
				// only on identity and not on the material's IsReadOnly flag.
				bool ReadOnly = ("9183da2f-8d25-48b6-b27b-1ab836f78af0" == SysUtils.GUIDToString(FMaterial.ID)) || ("078a02e1-90ea-40d3-8c5f-81910fdd6c80" == SysUtils.GUIDToString(FMaterial.ID)) || ("e1ce3689-1ee0-49eb-8cc4-d776267828f0" == SysUtils.GUIDToString(FMaterial.ID)) || ("cb683a15-bacb-4e8d-90af-e613999dd02c" == SysUtils.GUIDToString(FMaterial.ID)) || ("1ca6c755-6358-4355-be88-e3eb6f8aab26" == SysUtils.GUIDToString(FMaterial.ID)) || ("5c2bed4e-9eaa-4d2c-b03b-2aa2c45353a2" == SysUtils.GUIDToString(FMaterial.ID)) || ("ad331005-f422-4232-bcd1-dfbee2b7c193" == SysUtils.GUIDToString(FMaterial.ID)) || ("4e081dad-e42a-4e0c-ba7d-1f4ba77edcfa" == SysUtils.GUIDToString(FMaterial.ID)) || ("d719db91-143f-40b2-bb1c-00a5879edad8" == SysUtils.GUIDToString(FMaterial.ID)) || ("7d7cea71-a78c-4696-a773-3743cbb22a98" == SysUtils.GUIDToString(FMaterial.ID)) || ("3b004eb0-075d-44ef-b51d-38851d843104" == SysUtils.GUIDToString(FMaterial.ID)) || ("32d966e1-bbec-4783-aa4e-8177a14337b5" == SysUtils.GUIDToString(FMaterial.ID));
				bool ConstantC = "a89c06f8-1538-4fe3-9a69-e8d1928bc395" == SysUtils.GUIDToString(FMaterial.ID);
				cbCapacityType.Visible = !ReadOnly;
				cbConductivityType.Visible = !(ReadOnly || ConstantC);
				imgCapacity.Visible = !ReadOnly;
				imgConductivity.Visible = !(ReadOnly || ConstantC);
				sbEditCapacity.Visible = !ReadOnly;
				sbEditConductivity.Visible = !(ReadOnly || ConstantC);
				lblCapacity.Visible = !ReadOnly;
				lblConductivity.Visible = !ReadOnly;
				Label1.Visible = ConstantC;
				Label2.Visible = ReadOnly;
				// When the capacity type exists, this recomputes the edit button's visibility from
				// the stored law, replacing the value set above, and enables the controls only
				// when the material is not read-only.
				if (FMaterial.Exists("Capacitytype", FStandardList.Standard, true, true))
				{
					sbEditCapacity.Visible = (FMaterial.get_CapacityType(FStandardList.Standard) == ECapacityType.ctCustomFunction) && !ConstantC;
					cbCapacityType.Enabled = !FMaterial.IsReadOnly;
					sbEditCapacity.Enabled = !FMaterial.IsReadOnly;
				}
				else
				{
					sbEditCapacity.Hide();
				}
				if (FMaterial.Exists("Conductivitytype", FStandardList.Standard, true, true))
				{
					sbEditConductivity.Visible = (FMaterial.get_ConductivityType(FStandardList.Standard) == EConductivityType.ctCustomFunction);
					cbConductivityType.Enabled = !FMaterial.IsReadOnly;
					sbEditConductivity.Enabled = !FMaterial.IsReadOnly;
				}
				else
				{
					sbEditConductivity.Hide();
				}
				// The edit box is enabled only when the material is writable and has data for the
				// current standard.
				edtEmissivity.Enabled = !FMaterial.IsReadOnly && FMaterial.Exists(FStandardList.Standard);
			}

			UpdateGraphics();
		}

		/// <summary>
		/// Draws a chart into a w by h canvas with margins of 18 px left and right and 14 px top
		/// and bottom. For w=200 and h=120, the plot is 164 by 92 px. The y axis runs from 0 (not
		/// the data minimum) to the largest y, and the x axis runs from the smallest to the largest
		/// x. Nothing is drawn when Units is null. With empty data, or when every x is equal, only
		/// the grid and axes are drawn.
		/// </summary>
		internal void DrawFunction(TCanvas Canvas, doublexy[] Data, int w, int h, Interpolation interpolation, EThermalProperties prop, bool IsGrey)
		{
			int propUnit = default;
			double mx = 0.0, my = 0.0, minx = 0.0, miny = 0.0, x = 0.0;

			if (Units == null)
				return;
			switch (prop)
			{
				case EThermalProperties.tpConductivity:
					// Unit codes passed to Units for the y-axis labels and title. Temperature uses
					// code 10 below.
					propUnit = 38;
					break;
				case EThermalProperties.tpCapacity:
					propUnit = 39;
					break;
			}
			int i;
			int j;
			int k, plotW, Y;
			string S;
			plotW = w - 18 - 18;
			Y = h - 14 - 14;
			TRect Rect = TRect.Create(0, 0, w, h);
			Canvas.Brush.Color = TColor.clBtnFace;
			Canvas.FillRect(Rect);
			Rect = TRect.Create(18, 14, 18 + plotW, 14 + Y);
			Canvas.Brush.Color = TColor.clWhite;
			Canvas.FillRect(Rect);
			if ((Data?.Length ?? 0) > 0)
			{
				mx = Data[0].x;
				my = Data[0].y;
				minx = mx;
				miny = my;
			}

			for (i = 1; i < (Data?.Length ?? 0); i++)
			{
				mx = global::System.Math.Max(mx, Data[i].x);
				my = global::System.Math.Max(my, Data[i].y);
				minx = global::System.Math.Min(minx, Data[i].x);
				miny = global::System.Math.Min(miny, Data[i].y);
			}

			x = mx - minx;
			Canvas.Pen.Color = (TColor)(int)Windows.RGB(240, 240, 240);
			Canvas.Brush.Color = TColor.clBtnFace;
			Canvas.Font.Height = 8;

			// Nine horizontal grid lines at eighths of the plot height: j=0 gives y=14+92=106 (the
			// bottom, label 0) and j=8 gives y=14 (the top, label my).
			for (j = 0; j <= 8; j++)
			{
				k = (int)(14 + (long)global::System.Math.Round((Y * (1.0 - (j / 8.0)))));
				Canvas.MoveTo(18, k);
				Canvas.LineTo(18 + plotW, k);
				S = this.Units.BDGetUserUnit(propUnit, my * j / 8.0, false);
				Canvas.TextOut(18 - Canvas.TextWidth(S) - 1, (int)(k - (long)global::System.Math.Round(0.5 * Canvas.TextHeight(S))), S);
			}

			// Sets the number of vertical lines so their spacing is about 1.5 times the horizontal
			// spacing. For 164 by 92, this is round(164/17.25)=10, so lines fall every 16.4 px.
			int count = (int)global::System.Math.Round((plotW) / (1.5 * Y / 8.0));
			for (i = 0; i <= count; i++)
			{
				k = (int)(18 + (long)global::System.Math.Round((plotW * i) / ((double)count)));
				Canvas.MoveTo(k, 14);
				Canvas.LineTo(k, 14 + Y);
				S = this.Units.BDGetUserUnit(10, minx + (x * i / count), false);
				Canvas.TextOut((int)(k - (long)global::System.Math.Round(0.5 * Canvas.TextWidth(S))), 14 + Y + 1, S);
			}
			Canvas.Font.Height = 10;
			Canvas.Brush.Color = TColor.clWhite;
			switch (prop)
			{
				case EThermalProperties.tpConductivity:
					S = SysUtils.Format("K [%s]", new object[]{this.Units.BDGetUnits(38, false)});
					Canvas.TextOut(20, 16, S);
					break;
				case EThermalProperties.tpCapacity:
					S = SysUtils.Format("C [%s]", new object[]{this.Units.BDGetUnits(39, false)});
					Canvas.TextOut(20, 16, S);
					break;
			}
			S = SysUtils.Format("T [%s]", new object[]{this.Units.BDGetUnits(10, false)});
			Canvas.TextOut(18 + plotW - 2 - Canvas.TextWidth(S), 14 + Y - Canvas.TextHeight(S) - 2, S);
			// The frame is drawn in grey, and the pen is switched to red only when not IsGrey, so
			// a greyed curve keeps the grey pen.
			Canvas.Pen.Color = TColor.clGray;
			Canvas.MoveTo(18, 14);
			Canvas.LineTo(18 + plotW, 14);
			Canvas.LineTo(18 + plotW, 14 + Y);
			Canvas.LineTo(18, 14 + Y);
			Canvas.LineTo(18, 14);

			if (!IsGrey)
			{
				Canvas.Pen.Color = TColor.clRed;
			}
			if (x > 0f)
			{

				if ((Data?.Length ?? 0) > 0)
				{
					// Each point maps to x = 18 + plotW*(x-minx)/range and y = 14 + Y*(1 - y/my),
					// which puts y=my on the top edge.
					Canvas.MoveTo((int)(18 + (long)global::System.Math.Round(plotW * (Data[0].x - minx) / x)), (int)(14 + (long)global::System.Math.Round(Y * (1.0 - (Data[0].y / my)))));
				}
				switch (interpolation)
				{

					case Interpolation.Linear:

						for (i = 1; i < (Data?.Length ?? 0); i++)
						{
							Canvas.LineTo((int)(18 + (long)global::System.Math.Round(plotW * (Data[i].x - minx) / x)), (int)(14 + (long)global::System.Math.Round(Y * (1.0 - (Data[i].y / my)))));
						}

						break;
					case Interpolation.Spline:
						// The spline branch samples 201 evenly spaced temperatures from minx to mx
						// through a cubic spline of the points instead of joining the points
						// directly, and frees the spline afterwards.
						TCubicSpline cs = new TCubicSpline(Data);
						for (j = 0; j <= 200; j++)
						{
							Canvas.LineTo((int)(18 + (long)global::System.Math.Round((plotW * j) / 200.0)), (int)(14 + (long)global::System.Math.Round(Y * (1.0 - (cs.Value(minx + ((j / 200.0) * x)) / my)))));
						}

						cs.Free();
						break;
				}
			}
		}

		/// <summary>
		/// FAllowEvents starts true so that the first SetMaterial or SetStandardList call actually
		/// reloads.
		/// </summary>
		public TThermalPropertiesFrame(Component AOwner) : base(AOwner)
		{
			FAllowEvents = true;
		}

		/// <summary>
		/// Assigning Taalbox also refreshes the label captions and hints. Assigning Units redraws
		/// both charts.
		/// </summary>
		[Browsable(false)]
		public Language.TTaalbox Taalbox
		{
			get => FTaalbox;
			set => SetTaalbox(value);
		}

		[Browsable(false)]
		public TGalretiaParameters Units
		{
			get => FUnits;
			set => SetUnits(value);
		}

		/// <summary>
		/// Stores the text source and, if it is not null, sets the captions and hints from its
		/// string table.
		/// </summary>
		internal void SetTaalbox(Language.TTaalbox Value)
		{
			FTaalbox = Value;
			if (FTaalbox != null)
			{
				this.lblCapacity.Caption = Taalbox.GetString(33);
				this.lblConductivity.Caption = this.Taalbox.GetString(34);
				this.lblEmissivity.Caption = Taalbox.GetString(35);
				this.sbEditCapacity.Hint = Taalbox.GetString(36);
				this.sbEditCapacity.ShowHint = true;
				this.sbEditConductivity.Hint = Taalbox.GetString(36);
				this.sbEditConductivity.ShowHint = true;
				this.Label1.Caption = this.Taalbox.GetString(62);
				Label2.Caption = Taalbox.GetString(63);
			}
		}

		/// <summary>
		/// Redraws immediately, since DrawFunction draws nothing while Units is null.
		/// </summary>
		internal void SetUnits(TGalretiaParameters Value)
		{
			FUnits = Value;
			UpdateGraphics();
		}

		/// <summary>
		/// Returns the parsed text when it lies strictly between min and max, and sets the box
		/// background to white. Unparsable text, an out-of-range value or an exception returns v
		/// instead and sets the background to red. v is returned as given and is not checked
		/// against the bounds.
		/// </summary>
		internal double ExtractValue(ref TEdit e, double v = 1.0, double min = 0.001, double max = 1.0)
		{
			double Result;
			try
			{
				if (Galretia.Units.GeneralTools.IsDouble(e.Text, true))
				{
					Result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
					if ((Result > min) && (Result < max))
						e.Color = TColor.clWhite;
					else
					{
						Result = v;
						e.Color = TColor.clRed;
					}
				}
				else
				{
					Result = v;
					e.Color = TColor.clRed;
				}
			}
			catch
			{
				Result = v;
				e.Color = TColor.clRed;
			}

			return Result;
		}

		internal Standards getStandard()
		{
			return FStandardList.Standard;
		}

		/// <summary>
		/// Changing the standard reloads the combo lists and emissivity, but not SetUp or the
		/// charts, and only when events are allowed.
		/// </summary>
		internal void setStandard(Standards Value)
		{
			FStandardList.Standard = Value;
			if (FAllowEvents)
			{
				FAllowEvents = false;
				LoadLocalProperties();
				FAllowEvents = true;
			}
		}

		/// <summary>
		/// Builds the display name for a capacity law from Taalbox strings, with an "EN1992 - " or
		/// "EN1993 - " prefix for the standard-based laws. It returns null for any value not
		/// listed.
		/// </summary>
		internal string GetCapacityName(ECapacityType CapacityType)
		{
			string Result = null;
			switch (CapacityType)
			{
				case ECapacityType.ctNone:
					Result = Taalbox.GetString(37);
					break;
				case ECapacityType.ctEN1992_2004_1_2_3_2_T:
					Result = "EN1992 - " + Taalbox.GetString(44);
					break;
				case ECapacityType.ctEN1992_2004_1_2_3_2_ConstantSpecific:
					Result = "EN1992 - " + Taalbox.GetString(45);
					break;
				case ECapacityType.ctEN1992_2004_1_2_3_2_ConstantVolume:
					Result = "EN1992 - " + Taalbox.GetString(46);
					break;
				case ECapacityType.ctEN1993_1_2_2005:
					Result = "EN1993 - " + Taalbox.GetString(41);
					break;
				case ECapacityType.ctEN1993_1_2_2005_2:
					Result = "EN1993 - " + Taalbox.GetString(42);
					break;
				case ECapacityType.ctCustomFunction:
					Result = Taalbox.GetString(43);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Same as GetCapacityName, for conductivity laws. ctNone and ctCustomFunction share the
		/// same string entries with the capacity names.
		/// </summary>
		internal string GetConductivityName(EConductivityType ConductivityType)
		{
			string Result = null;
			switch (ConductivityType)
			{
				case EConductivityType.ctNone:
					Result = Taalbox.GetString(37);
					break;
				case EConductivityType.ctEN1992_2004_1_2_3_1_Upper:
					Result = "EN1992 - " + Taalbox.GetString(38);
					break;
				case EConductivityType.ctEN1992_2004_1_2_3_1_Lower:
					Result = "EN1992 - " + Taalbox.GetString(39);
					break;
				case EConductivityType.ctEN1992_2004_1_2_3_1_Average:
					Result = "EN1992 - " + Taalbox.GetString(40);
					break;
				case EConductivityType.ctEN1993_1_2_2005:
					Result = "EN1993 - " + Taalbox.GetString(41);
					break;
				case EConductivityType.ctEN1993_1_2_2005_2:
					Result = "EN1993 - " + Taalbox.GetString(42);
					break;
				case EConductivityType.ctCustomFunction:
					Result = Taalbox.GetString(43);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Builds point data for each chart from the stored law and draws it. Fixed laws are
		/// tabulated or sampled at 101 temperatures from 20 to 1200 in steps of 11.8. A custom law
		/// uses the stored points and their interpolation, and every other law is drawn linearly.
		/// ctNone, a missing custom curve or a null material gives empty data, so only the grid is
		/// drawn.
		/// </summary>
		public void UpdateGraphics()
		{
			doublexy[] PropData = null;
			doublexy[] PropData2 = null;
			double k = default;

			Interpolation interpolation = Interpolation.Linear;
			bool IsGrey = false;
			if (FMaterial != null)
			{
				// IsGrey is set when the type check with both flags false fails. The data itself
				// is built only when the check with both flags true passes.
				IsGrey = !FMaterial.Exists("Capacitytype", FStandardList.Standard, false, false);
				if (FMaterial.Exists("Capacitytype", FStandardList.Standard, true, true))
				{
					switch (FMaterial.get_CapacityType(FStandardList.Standard))
					{
						case ECapacityType.ctNone:
							{
								PropData = new doublexy[0];
								break;
							}
						case ECapacityType.ctEN1992_2004_1_2_3_2_T:
							{
								PropData = new doublexy[5];
								PropData[0].x = 20;
								PropData[0].y = 900;
								PropData[1].x = 100;
								PropData[1].y = 900;
								PropData[2].x = 200;
								PropData[2].y = 1000;
								PropData[3].x = 400;
								PropData[3].y = 1100;
								PropData[4].x = 1200;
								PropData[4].y = 1100;
								break;
							}
						case ECapacityType.ctEN1992_2004_1_2_3_2_ConstantSpecific:
							{
								// The repeated x=100 gives a vertical jump to a plateau that lasts
								// until 115, followed by a linear fall to 200.
								PropData = new doublexy[7];
								PropData[0].x = 20;
								PropData[0].y = 900;
								PropData[1].x = 100;
								PropData[1].y = 900;
								PropData[2].x = 100;
								PropData[2].y = 1470;
								PropData[3].x = 115;
								PropData[3].y = 1470;
								PropData[4].x = 200;
								PropData[4].y = 1000;
								PropData[5].x = 400;
								PropData[5].y = 1100;
								PropData[6].x = 1200;
								PropData[6].y = 1100;
								break;
							}
						case ECapacityType.ctEN1992_2004_1_2_3_2_ConstantVolume:
							{
								PropData = new doublexy[7];
								PropData[0].x = 20;
								PropData[0].y = 900;
								PropData[1].x = 100;
								PropData[1].y = 900;
								PropData[2].x = 100;
								PropData[2].y = 2020;
								PropData[3].x = 115;
								PropData[3].y = 2020;
								PropData[4].x = 200;
								PropData[4].y = 1000;
								PropData[5].x = 400;
								PropData[5].y = 1100;
								PropData[6].x = 1200;
								PropData[6].y = 1100;
								break;
							}
						case ECapacityType.ctEN1993_1_2_2005:
							{
								PropData = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T = 20 + ((i * 1180) / 100.0);

									// Snaps the one sample whose step would cross 735 onto 735
									// exactly. For i=60, T=728 and 728+11.8=739.8, so T becomes
									// 735 and k=545+17820/4=5000. Without the snap, the
									// neighbouring samples give about 1966 and 2570, and the peak
									// would not be drawn.
									if ((T < 735.0) && ((T + 11.8) > 735.0))
									{
										T = 735;
									}

									// The four ranges together cover 20 to 1200, so k is set for
									// every sample. A temperature outside them would keep the
									// previous k.
									if ((T >= 20) && (T < 600))
									{
										k = 425.0 + (0.773 * T) - (0.00169 * T * T) + ((2.22E-06) * T * T * T);
									}
									else
									{
										if ((T >= 600) && (T < 735))
										{
											k = 666.0 + (13002.0 / (738.0 - T));
										}
										else
										{
											if ((T >= 735) && (T < 900))
											{
												k = 545.0 + (17820.0 / (T - 731.0));
											}
											else
											{
												if ((T >= 900) && (T <= 1200))
												{
													k = 650;
												}
											}
										}
									}

									PropData[i].x = T;
									PropData[i].y = k;
								}
								break;
							}
						case ECapacityType.ctEN1993_1_2_2005_2:
							{
								PropData = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T = 20 + ((i * 1180) / 100.0);
									k = 450.0 + (0.28 * T) - (0.000291 * T * T) + ((1.34E-07) * T * T * T);
									PropData[i].x = T;
									PropData[i].y = k;
								}
								break;
							}

						case ECapacityType.ctCustomFunction:
							{
								if (FMaterial.Exists("CustomCapacityFunction", FStandardList.Standard, false, false))
								{
									PropData = FMaterial.get_CustomCapacityData(FStandardList.Standard).Data;
									interpolation = FMaterial.get_CustomCapacityData(FStandardList.Standard).Interpolation;
								}
								break;
							}
					}
				}
			}
			DrawFunction(imgCapacity.Canvas, PropData, imgCapacity.Width, imgCapacity.Height, interpolation, EThermalProperties.tpCapacity, IsGrey);

			interpolation = Interpolation.Linear;
			IsGrey = false;
			if (FMaterial != null)
			{
				IsGrey = !FMaterial.Exists("Conductivitytype", FStandardList.Standard, false, false);
				if (FMaterial.Exists("Conductivitytype", FStandardList.Standard, true, true))
				{
					switch (FMaterial.get_ConductivityType(FStandardList.Standard))
					{
						case EConductivityType.ctNone:
							{
								PropData2 = new doublexy[0];
								break;
							}
						case EConductivityType.ctEN1992_2004_1_2_3_1_Upper:
							{
								PropData2 = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									// T0 is temperature divided by 100. For i=0, T0=0.2 and the
									// upper law gives k = 2 - 0.04902 + 0.000428 ≈ 1.951, plotted
									// at x=20.
									double T0 = (20.0 + (i * 1180 / 100.0)) / 100.0;
									k = 2.0 - (0.2451 * T0) + (0.0107 * T0 * T0);
									PropData2[i].x = 100.0 * T0;
									PropData2[i].y = k;
								}
								break;
							}

						case EConductivityType.ctEN1992_2004_1_2_3_1_Lower:
							{
								PropData2 = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T0 = (20.0 + (i * 1180 / 100.0)) / 100.0;
									k = 1.36 - (0.136 * T0) + (0.0057 * T0 * T0);
									PropData2[i].x = 100.0 * T0;
									PropData2[i].y = k;
								}
								break;
							}

						case EConductivityType.ctEN1992_2004_1_2_3_1_Average:
							{
								PropData2 = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T0 = (20.0 + (i * 1180 / 100.0)) / 100.0;
									k = 1.68 - (0.1905 * T0) + (0.0082 * T0 * T0);
									PropData2[i].x = 100.0 * T0;
									PropData2[i].y = k;
								}
								break;
							}

						case EConductivityType.ctEN1993_1_2_2005:
							{
								PropData2 = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T = 20 + ((i * 1180) / 100.0);
									// Linear down to 800, where 54-0.0333*800=27.36, then constant
									// at that value, so the curve has no step.
									if (T < 800.0)
									{
										k = 54.0 - (0.0333 * T);
									}
									else
									{
										k = 27.36;
									}
									PropData2[i].x = T;
									PropData2[i].y = k;
								}
								break;
							}
						case EConductivityType.ctEN1993_1_2_2005_2:
							{
								PropData2 = new doublexy[101];
								for (int i = 0; i <= 100; i++)
								{
									double T = 20 + ((i * 1180) / 100.0);
									k = 14.6 + (0.0127 * T);
									PropData2[i].x = T;
									PropData2[i].y = k;
								}
								break;
							}

						case EConductivityType.ctCustomFunction:
							{
								if (FMaterial.Exists("CustomConductivityFunction", FStandardList.Standard, false, false))
								{
									interpolation = FMaterial.get_CustomConductivityData(FStandardList.Standard).Interpolation;
									PropData2 = FMaterial.get_CustomConductivityData(FStandardList.Standard).Data;
								}
								break;
							}
					}
				}
			}
			DrawFunction(imgConductivity.Canvas, PropData2, imgConductivity.Width, imgConductivity.Height, interpolation, EThermalProperties.tpConductivity, IsGrey);
		}

		/// <summary>
		/// Disables events while it reloads the lists, reapplies visibility and redraws, so the
		/// control changes made here do not write back into the material. A call made while events
		/// are off does nothing.
		/// </summary>
		public void ReloadProperties()
		{
			if (FAllowEvents)
			{
				FAllowEvents = false;
				LoadLocalProperties();
				SetUp();
				UpdateGraphics();
				FAllowEvents = true;
			}
		}

		[Browsable(false)]
		public TMaterial Material
		{
			set => SetMaterial(value);
		}

		/// <summary>
		/// Replaces the edited material and reloads everything. There is no getter, so the frame
		/// only holds the reference.
		/// </summary>
		internal void SetMaterial(TMaterial Value)
		{
			FMaterial = Value;
			ReloadProperties();
		}

		[Browsable(false)]
		public TMaterialStandardList StandardList
		{
			set => SetStandardList(value);
		}

		/// <summary>
		/// Replaces the standard list and reloads. Assign this before a non-null material, because
		/// every reload path reads FStandardList.Standard.
		/// </summary>
		internal void SetStandardList(TMaterialStandardList Value)
		{
			FStandardList = Value;
			ReloadProperties();
		}
	}
}
