/*
 * Builds the train track and support geometry frames with no owner and edits them through the Type
 * and Pick helpers, checking what each writes to the object it holds. Values pass through the main
 * form's units. The support frame's function button opens the custom function dialog, answered
 * here by a User scope, and the new function ends up in the active structure.
 */
using Borland.Vcl;
using Diamonds;
using Dlg_CustomFunction;
using Frm_GeometrySupport;
using Frm_TrainTrack;
using Xunit;
using static Diamonds.Units.MainInterface;

namespace Tests.DlgFireCurve
{
	/// <summary>The frames that edit the structure's supports and train tracks.</summary>
	[Collection("027 dialogs")]
	public class ModelFrameTests
	{
		static GalreTia.TBasicUnits Units => MainFormInterface.GetUnitsParameters();
		/// <summary>
		/// Gives the edit the focus before its text changes, as typing would.
		/// </summary>
		static void Type(TEdit Edit, string Text) { Edit.SetFocus(); Edit.Text = Text; }
		/// <summary>
		/// Setting ItemIndex in code does not raise OnChange, so the helper raises it.
		/// </summary>
		static void Pick(TComboBox Combo, int Index) { Combo.ItemIndex = Index; Combo.OnChange(Combo); }

		[Fact]
		public void TrainTrackFrameSetsOffsetsAndTurnsTheTrackAround()
		{
			// Three points joined by segments of 10 and 15; stop 1 is set to point index 2.
			var track = new TTrainTrack { PointNumbers = new[] { 4, 5, 6 }, SegmentLengths = new[] { 10.0, 15 } };
			track.SetNumberOfStops(2);
			track.SetStopIndex(1, 2);
			var frame = new TTrainTrackFrame(null) { Track = track, TrainLength = 24 };
			Assert.Equal(TColor.clWindowText, frame.Label2.Font.Color);
			Type(frame.edStart, Units.GetUserUnit(1, 2, true));
			frame.edEnd.SetFocus();
			// Once the focus has moved on, the start offset is 2 and Label2 is red.
			Assert.Equal((2.0, TColor.clRed), (track.StartOffset, frame.Label2.Font.Color));
			Pick(frame.cmbStop1, 1);
			// Picking 1 for the first stop swaps the stops to 2 and 0 and mirrors the train.
			Assert.Equal((2, 0, true), (track.GetStopIndex(0), track.GetStopIndex(1), track.MirrorTrain));
		}

		[Fact]
		public void SupportGeometryFrameSetsSpringsAndFunctions()
		{
			var support = new TGeometrySupport { Category = 25, Value = -1 };
			var frame = new TGeometrySupportFrame(null) { Support = support };
			Assert.Equal(0, frame.cmbMain.ItemIndex);
			Pick(frame.cmbMain, 2);
			Type(frame.editValue, "1500");
			// 1500 is typed in user units and stored after conversion for unit category 25.
			Assert.Equal(Units.GetProgramUnit(25, 1500), support.Value);
			Type(frame.editValue, "-5");
			// -5 is refused: the edit turns red and Value keeps the converted 1500.
			Assert.Equal((TColor.clRed, Units.GetProgramUnit(25, 1500)), (frame.editValue.Color, support.Value));

			Pick(frame.cmbMain, 3);
			using (new User<TCustomFunctionForm>(f => { f.btnNewFunction.Click(); f.btnOK.Click(); }))
				frame.sbFunction.Click();
			var structure = MainFormInterface.GetActiveStructure();
			Assert.True(support.WithFunction);
			// The function made in the dialog is the structure's last one of category 25, and the
			// support now points at it.
			Assert.Equal(structure.GetNumberOfXYFunctions(25) - 1, support.FunctionIndex);
			Assert.Equal(structure.GetXYFunction(25, support.FunctionIndex).Name, frame.cmbFunctions.Items[frame.cmbFunctions.ItemIndex]);
		}
	}
}
