/*
 * Drives three dialogs through their entry functions. Each call sits inside a User scope whose
 * lambda acts on the form that call shows, and Seen gives that form for checks after the call
 * returns. Each test checks what an OK hands back to the caller. It also checks that a refused or
 * cancelled run leaves the caller's objects as they were.
 */
using System;
using System.IO;
using Borland.Vcl;
using Diamonds;
using Dlg_FireCurveEditor;
using Dlg_FireCurveEditor.Units;
using Dlg_SoilLayer;
using Dlg_SoilLayer.Units;
using Dlg_TrainLibrary;
using Dlg_TrainLibrary.Units;
using Xunit;
using static Diamonds.Units.MainInterface;

namespace Tests.DlgFireCurve
{
	/// <summary>The dialogs share Screen.ActiveForm: their tests run one at a time.</summary>
	[Collection("027 dialogs")]
	public class DialogTests
	{
		[Fact]
		public void SoilLayerDialogCopiesTheTypedValuesBackOnOkOnly()
		{
			// C, E and alpha are set so the asserts below can tell that OK copies the edited
			// fields and keeps the others.
			var layer = new TSoilLayer { LayerThickness = 2, C = 10, E = 5, alpha = 0.5 };
			bool changed;
			using (var user = new User<TSoilLayerForm>(f =>
			{
				Assert.Equal("2", f.edLayerThickness.Text);
				f.edLayerThickness.Text = "3.5";
				f.edGammaDry.Text = "18";
				f.btnOK.Click();
			}))
			{
				// With false as the first argument edE stays hidden; the second call passes true
				// and edE is visible.
				changed = Dlg_SoilLayer.Units.Dlg_SoilLayer.ShowSoilLayerForm(false, ref layer);
				Assert.False(user.Seen.edE.Visible);
			}
			Assert.True(changed);
			// 3.5 and 18 are the typed values; C 10 and alpha 0.5 come through from the layer
			// untouched.
			Assert.Equal((3.5, 18.0, 10.0, 0.5), (layer.LayerThickness, layer.GammaDry, layer.C, layer.alpha));

			// A bad value keeps the dialog open (it ends cancelled here) and the layer unchanged.
			using (var user = new User<TSoilLayerForm>(f => { f.edC.Text = "-1"; f.btnOK.Click(); }))
			{
				Assert.False(Dlg_SoilLayer.Units.Dlg_SoilLayer.ShowSoilLayerForm(true, ref layer));
				Assert.Equal(TColor.clRed, user.Seen.edC.Color);
				Assert.True(user.Seen.edE.Visible);
			}
			// Still the 10 from the first run, not the refused -1.
			Assert.Equal(10.0, layer.C);
		}

		[Fact]
		public void FireCurveEditorMakesAndEditsACustomCurve()
		{
			TCustomFireCurve curve = null;
			using (new User<TFireCurveEditorForm>(f =>
			{
				f.edName.Text = "Tunnel";
				f.btnAddPoint.Click(); f.btnAddPoint.Click();
				// SetEditText takes column, then row. Column 0 holds times and column 1
				// temperatures, so rows 1 and 2 are the points (0, 20) and (10, 1020).
				f.sgPoints.SetEditText(0, 1, "0"); f.sgPoints.SetEditText(1, 1, "20");
				f.sgPoints.SetEditText(0, 2, "10"); f.sgPoints.SetEditText(1, 2, "1020");
				f.btnOK.Click();
			}))
				Assert.True(Dlg_FireCurveEditor.Units.Dlg_FireCurveEditor.ShowFireCurveEditorDialog(ref curve, 0, ""));
			Assert.Equal("Tunnel", curve.Name);
			// Linear between the two points: 20 + (1020 - 20) * 5 / 10 = 520, checked to six
			// decimals.
			Assert.Equal(520, curve.getTemperature(5), 6);

			// Times that do not increase are refused; the caller's curve stays as it was.
			using (var user = new User<TFireCurveEditorForm>(f =>
			{
				// Row 2's time becomes 0, equal to row 1's, so the times no longer increase.
				f.sgPoints.SetEditText(0, 2, "0");
				f.btnOK.Click();
			}))
			{
				Assert.False(Dlg_FireCurveEditor.Units.Dlg_FireCurveEditor.ShowFireCurveEditorDialog(ref curve, 0, ""));
				Assert.Contains("increase", user.Seen.lblError.Caption);
			}
			Assert.Equal(new[] { 0.0, 10.0 }, curve.Times);
		}

		[Fact]
		public void TrainLibraryDialogAddsAProjectTrainAndReturnsTheChoice()
		{
			MainFormInterface.LoadTrainLibrary = new TTrainList { new TTrain { Name = "LM71" } };
			MainFormInterface.GetActiveStructure().Trains = new TTrainList { new TTrain { Name = "Tram" } };
			int selected;
			using (new User<TLoadTrainLibraryDialog>(f =>
			{
				Assert.False(f.btnOK.Enabled);
				// OK starts disabled. The project train is picked and Click is raised by hand, as
				// a mouse pick would, before it is added.
				f.lbProject.ItemIndex = 0; f.lbProject.Click();
				f.btnAddToLibrary.Click();
				f.btnOK.Click();
			}))
				Assert.True(Dlg_TrainLibrary.Units.Dlg_TrainLibrary.ShowTrainLibraryDialog(out selected));
			// Tram is appended after LM71, so its library index 1 comes back as the choice.
			Assert.Equal(1, selected);
			Assert.Equal(new[] { "LM71", "Tram" }, MainFormInterface.LoadTrainLibrary.ConvertAll(t => t.Name));
		}
	}
}
