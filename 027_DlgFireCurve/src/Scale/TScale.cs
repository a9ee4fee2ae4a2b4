/*
 * Fills a frame with the value labels of a scale for one result type. Load picks one of two
 * panels. When the drawing parameters ask for an absolute scale, seven labels span the imposed
 * positive range; otherwise ten labels are split into a negative half and a positive half. It
 * chooses which image is shown from the isocontour flag and the old-style temperature colour
 * option, and formats every value in the user's units through the main form's unit parameters. It
 * also writes the data's own min and max into separate labels and widens the visible panel to fit
 * the widest value label.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
using Diamonds;
using static Diamonds.Units.MainInterface;

namespace Scale
{
	[TUnitName("Scale")]
	public partial class TScale : TFrame
	{
		public TPanel ScalePanel;
		public TImage Image1;
		public TImage Image2;
		public TPaintBox PaintBox2;
		public TLabel LabelVal0;
		public TLabel LabelVal1;
		public TLabel LabelVal2;
		public TLabel LabelVal3;
		public TLabel LabelVal4;
		public TLabel LabelVal5;
		public TLabel LabelVal6;
		public TLabel LabelVal7;
		public TLabel LabelVal8;
		public TLabel LabelVal9;
		public TLabel LabelVal10;
		public TLabel Label1;
		public TLabel Label2;
		public TImage Image3;
		public TPanel ScalePanel2;
		public TImage Image4;
		public TLabel Scale2Label0;
		public TLabel Scale2Label1;
		public TLabel Scale2Label2;
		public TLabel Scale2Label3;
		public TLabel Scale2Label4;
		public TLabel Scale2Label5;
		public TLabel Scale2Label6;
		public TLabel Label14;
		public TLabel Label15;
		public TImage Image5;
		public TImage Image6;
		public void Load(TScaleLimitIncl data, bool isocontour, TResultType resultType, TDrawingParameters drawingParameters)
		{
			int unityCategory, resultTypeIndex;
			// fmin and fmax are the data's own extremes and feed only the max and min labels; the
			// scale labels use the imposed limits below.
			data.DetermineMinMax(out var fmin, out var fmax);

			// The result type gives the units category used for formatting and an index used for
			// the imposed limits and the manual scale type.
			unityCategory = TResultConverter.ConvertToUnitsCategory(resultType);
			resultTypeIndex = TResultConverter.ConvertToResultTypeIndex(resultType);

			// limits supplies MinPos and MaxPos for the positive part and MinNeg and MaxNeg for
			// the negative part.
			var limits = TDrawResultsToolsBase.DetermineMinMaxImposed(data, (TResultType)resultTypeIndex, drawingParameters);
			if (drawingParameters.WithAbsoluteScale(resultType))
			{
				ScalePanel2.Visible = true;
				ScalePanel.Visible = false;

				// Fixed 26-pixel spacing runs from Scale2Label6 at the top, which gets MaxPos,
				// down to Scale2Label0 at the bottom, which gets MinPos.
				Scale2Label6.Top = 24;
				Scale2Label5.Top = 50;
				Scale2Label4.Top = 76;
				Scale2Label3.Top = 102;
				Scale2Label2.Top = 128;
				Scale2Label1.Top = 154;
				Scale2Label0.Top = 180;
				ScalePanel2.Height = 220;

				// Image5 is shown for isocontour drawings and Image4 otherwise; Image6 replaces
				// Image4 only for this temperature result type with old-style colours.
				Image5.Visible = isocontour;
				Image4.Visible = !isocontour;
				Image6.Visible = false;
				if ((!isocontour) && (resultType == TResultType.TempAboveParentGroupSuppliedOrIToverridenVal))
					if (drawingParameters.RESULT_TemperatureDetailedResultsOldStyleColors)
					{
						Image4.Visible = false;
						Image6.Visible = true;
					}
				// When CompareReal reports the two limits equal within 1e-06, every label shows
				// MaxPos.
				if (GeneralTools.CompareReal(limits.MaxPos, limits.MinPos, 1e-06))
				{
					Scale2Label0.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label1.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label2.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label3.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label4.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label5.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					Scale2Label6.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
				}
				else
				{
					// The range is split into six equal steps: for MinPos 0 and MaxPos 60, e is 60
					// and the labels read 0, 10, 20, 30, 40, 50, 60 before unit formatting.
					double e = System.Math.Abs(limits.MaxPos - limits.MinPos);
					Scale2Label0.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos, false);
					Scale2Label1.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.16666666666666666 * e, false);
					Scale2Label2.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.3333333333333333 * e, false);
					Scale2Label3.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.5 * e, false);
					Scale2Label4.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.6666666666666666 * e, false);
					Scale2Label5.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.8333333333333334 * e, false);
					Scale2Label6.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
				}
				Label14.Caption = "max = " + MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, fmax, false);
				bool startAtZero;
				if (drawingParameters.RESULT_ManualScale)
				{
					int manualScaleType = drawingParameters.GetManualScaleType(resultTypeIndex);
					// The min label shows 0 when the scale starts at zero. With a manual scale
					// this happens for types 2 or 8, or for type 0 when the default scale type is
					// 2; without a manual scale only the default type decides. For example, manual
					// type 0 with default 2 gives 0 instead of fmin.
					startAtZero = (manualScaleType == 2) || (manualScaleType == 8) || ((manualScaleType == 0) && (drawingParameters.SCALE_DefaultScaleType == 2));
				}
				else
					startAtZero = drawingParameters.SCALE_DefaultScaleType == 2;
				if (startAtZero)
					Label15.Caption = "min = " + MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, 0.0, false);
				else
					Label15.Caption = "min = " + MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, fmin, false);
				// The widths are read after the captions are set, and the panel is made the widest
				// label plus 52 pixels.
				int maxstrlen = Scale2Label0.Width;
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label1.Width);
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label2.Width);
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label3.Width);
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label4.Width);
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label5.Width);
				maxstrlen = System.Math.Max(maxstrlen, Scale2Label6.Width);
				ScalePanel2.Width = 52 + maxstrlen;
			}
			else
			{
				ScalePanel2.Visible = false;
				ScalePanel.Visible = true;

				// With LabelVal10 hidden, ten labels are used. LabelVal0 sits at the bottom, and
				// the gaps are about 30 pixels except a 16-pixel gap between LabelVal5 and
				// LabelVal4, where the negative and positive halves meet.
				LabelVal10.Visible = false;
				LabelVal9.Top = 24;
				LabelVal8.Top = 54;
				LabelVal7.Top = 84;
				LabelVal6.Top = 114;
				LabelVal5.Top = 144;
				LabelVal4.Top = 160;
				LabelVal3.Top = 189;
				LabelVal2.Top = 219;
				LabelVal1.Top = 249;
				LabelVal0.Top = 279;
				ScalePanel.Height = 325;

				Image3.Visible = isocontour;
				Image1.Visible = !isocontour;
				Image2.Visible = false;

				if ((!isocontour) && (resultType == TResultType.TempAboveParentGroupSuppliedOrIToverridenVal))
					if (drawingParameters.RESULT_TemperatureDetailedResultsOldStyleColors)
					{
						Image1.Visible = false;
						Image2.Visible = true;
					}
				// When MaxNeg and MaxPos compare equal, all ten labels show MaxPos.
				if (GeneralTools.CompareReal(limits.MaxNeg, limits.MaxPos, 1e-06))
				{
					LabelVal0.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal1.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal2.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal3.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal4.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal5.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal6.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal7.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal8.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
					LabelVal9.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
				}
				else
				{
					// The steps add to MaxNeg, so they run toward MinNeg when MaxNeg is the lower
					// value: with MaxNeg -40 and MinNeg 0, e is 40 and LabelVal0 to LabelVal4 read
					// -40, -30, -20, -10, 0.
					double e = System.Math.Abs(limits.MaxNeg - limits.MinNeg);
					LabelVal0.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxNeg, false);
					LabelVal1.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxNeg + 0.25 * e, false);
					LabelVal2.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxNeg + 0.5 * e, false);
					LabelVal3.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxNeg + 0.75 * e, false);
					LabelVal4.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinNeg, false);
					LabelVal5.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos, false);
					// e is reused for the positive part, so LabelVal5 to LabelVal9 step in
					// quarters from MinPos to MaxPos, for example 0, 25, 50, 75, 100 for a 0 to
					// 100 range.
					e = System.Math.Abs(limits.MaxPos - limits.MinPos);
					LabelVal6.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.25 * e, false);
					LabelVal7.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.5 * e, false);
					LabelVal8.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MinPos + 0.75 * e, false);
					LabelVal9.Caption = MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, limits.MaxPos, false);
				}

				// Unlike on the absolute scale, the min label here always shows fmin.
				Label1.Caption = "max = " + MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, fmax, false);
				Label2.Caption = "min = " + MainFormInterface.GetUnitsParameters().GetUserUnit(unityCategory, fmin, false);
				int maxstrlen = LabelVal0.Width;
				maxstrlen = System.Math.Max(maxstrlen, LabelVal1.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal2.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal3.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal4.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal5.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal6.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal7.Width);
				maxstrlen = System.Math.Max(maxstrlen, LabelVal8.Width);
				ScalePanel.Width = 52 + maxstrlen;
			}
		}

		public TScale(Component AOwner) : base(AOwner) { }
	}
}
