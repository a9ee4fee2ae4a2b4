/*
 * Drives six dialogs that use the main form's units, file dialogs and structure, each through its
 * entry function with a User scope acting on the shown form. Values typed in user units are
 * checked back through Units.GetProgramUnit. Several tests also check that refused input keeps the
 * dialog open or leaves the caller's object as it was.
 */
using System.IO;
using Borland.Vcl;
using Diamonds;
using Dlg_CatchAValue;
using Dlg_CustomFunction;
using Dlg_InteractionFormula;
using Dlg_SingleCustomFunction;
using Dlg_SoilLayer;
using Dlg_SoilLayersProfile;
using Dlg_TrainDefinition;
using Xunit;
using static Diamonds.Units.MainInterface;

namespace Tests.DlgFireCurve
{
	/// <summary>The dialogs that take 021's units, error box and lists.</summary>
	[Collection("027 dialogs")]
	public class FunctionDialogTests
	{
		/// <summary>
		/// Read from the main form on each use, so conversions use whatever units it holds at that
		/// moment.
		/// </summary>
		static GalreTia.TBasicUnits Units => MainFormInterface.GetUnitsParameters();

		[Fact]
		public void TrainDefinitionEditsTheLoadGridAndExportsAndImportsTextTrains()
		{
			var input = new TTrain { Name = "LM71", L = 20 };
			input.ChangeLength(1, 5);
			string file = Path.Combine(Path.GetTempPath(), "027train.txt");
			// Both file dialogs receive the temp path as they show, so export and import run
			// without a user picking a file.
			MainFormInterface.SaveDialog.OnShow = d => MainFormInterface.SaveDialog.FileName = file;
			MainFormInterface.OpenDialog.OnShow = d => MainFormInterface.OpenDialog.FileName = file;
			TTrain result;
			using (new User<TTrainDefinitionDialog>(f =>
			{
				// Button1 closes the dialog with the result; it stays disabled until something is
				// edited.
				Assert.False(f.Button1.Enabled);
				f.editName.Text = "LM71b";
				// Column 4 of row 1 ends up in the first element's value at index 3, converted
				// from user unit 6.
				f.StringGrid1.SetEditText(4, 1, "-100");
				Assert.True(f.Button1.Enabled);
				f.btnExport.Click();
				f.Button1.Click();
			}))
				result = Dlg_TrainDefinition.Units.Dlg_TrainDefinition.ShowTrainDefinitionDialog(input);
			// input.Name is still LM71 while the result is named LM71b, so the dialog returns a
			// different train and leaves its argument unchanged.
			Assert.Equal(("LM71b", Units.GetProgramUnit(6, -100), "LM71"), (result.Name, result.Elements[0].IndexedValue(3), input.Name));
			string[] lines = File.ReadAllLines(file);
			Assert.Equal("LM71b", lines[0]);
			// The fourth exported line is a load row of seven tab-separated fields, the same shape
			// the import below is given.
			Assert.Equal(7, lines[3].Split('\t').Length);

			// Name, length 30, a 0 line, then two seven-field load rows.
			File.WriteAllLines(file, new[] { "Imported", "30", "0", "1\t0\t0\t-50\t0\t0\t0", "4\t0\t0\t-50\t0\t0\t0" });
			using (new User<TTrainDefinitionDialog>(f => { f.btnImport.Click(); Assert.Equal(2, f.spinLoadCount.Value); f.Button1.Click(); }))
				result = Dlg_TrainDefinition.Units.Dlg_TrainDefinition.ShowTrainDefinitionDialog(input);
			// The import replaced the name, the length and the loads; two rows came in, which is
			// why the spin showed 2.
			Assert.Equal(("Imported", 30.0, false, 2), (result.Name, result.L, result.InGlobalCoordinateSystem, result.Elements.Length));
		}

		[Fact]
		public void CatchAValueTakesOnlyValuesInRangeAndWholeNumbersInIntegerMode()
		{
			double value = 3;
			using (new User<TCatchAValueForm>(f =>
			{
				// The edit opens showing the current value 3.
				Assert.Equal("3", f.Edit1.Text);
				f.Edit1.Text = "12";
				// 12 is past the upper bound 10 and is marked red as soon as it is typed.
				Assert.Equal(TColor.clRed, f.Edit1.Color);
				f.Edit1.Text = "7";
				f.Button1.Click();
			}))
				Assert.True(Dlg_CatchAValue.Units.Dlg_CatchAValue.ShowFormToCatchAValue(ref value, true, 0, 10, "Count", "How many?"));
			Assert.Equal(7, value);

			using (new User<TCatchAValueForm>(f => { f.Edit1.Text = "7.5"; f.Button1.Click(); }))
				Assert.False(Dlg_CatchAValue.Units.Dlg_CatchAValue.ShowFormToCatchAValue(ref value, true, 0, 10, "Count", "How many?"));
			using (new User<TCatchAValueForm>(f => { f.Edit1.Text = "7.5"; f.Button1.Click(); }))
				Assert.True(Dlg_CatchAValue.Units.Dlg_CatchAValue.ShowFormToCatchAValue(ref value, false, 0, 10, "Factor", "Which factor?"));
			Assert.Equal(7.5, value);
		}

		/// <summary>
		/// Three x points -1, 0 and 1 with all y zero; each call builds a separate function.
		/// </summary>
		static TXYFunction Spring(string Name)
		{
			var f = new TXYFunction { Name = Name };
			f.SetXValues(new[] { -1.0, 0, 1 });
			f.SetYValues(new double[3]);
			return f;
		}

		[Fact]
		public void CustomFunctionDialogAddsAFunctionAndReturnsTheChoice()
		{
			var functions = new TXYFunctionCollection { Category = 25 };
			functions.Add(Spring("k1"));
			int index = 0;
			using (new User<TCustomFunctionForm>(f =>
			{
				Assert.Equal(1, f.lbFunctions.Items.Count);
				f.btnNewFunction.Click();
				Assert.Equal(2, f.lbFunctions.Items.Count);
				f.btnOK.Click();
			}))
				Assert.True(Dlg_CustomFunction.Units.Dlg_CustomFunction.ShowCustomFunctionForm(ref functions, ref index));
			// The new function is added after k1 and becomes the choice, index 1.
			Assert.Equal((2, 1, "k1"), (functions.Count, index, functions[0].Name));
		}

		[Fact]
		public void SingleCustomFunctionRefusesPointsOutOfOrderAndTakesTheEditedFunction()
		{
			var function = Spring("k");
			var original = function;
			using (var user = new User<TSingleCustomFunctionForm>(f =>
			{
				var frame = f.FrameCustomFunction;
				// Item 3 of cmbPos shows the sgPos grid; OnChange is raised by hand because the
				// item is set in code.
				frame.cmbPos.ItemIndex = 3;
				frame.cmbPos.OnChange(frame.cmbPos);
				Assert.True(frame.sgPos.Visible);
				frame.sgPos.SetEditText(0, 2, "500");
				Assert.True(frame.lblError.Visible);
				f.btnOK.Click();
				// ModalResult 0 means the form is still open after the refused OK.
				Assert.Equal(0, f.ModalResult);
				frame.sgPos.SetEditText(0, 2, "3000");
				Assert.False(frame.lblError.Visible);
				f.btnOK.Click();
			}))
				Assert.True(Dlg_SingleCustomFunction.Units.Dlg_SingleCustomFunction.ShowSingleCustomFunctionForm(ref function, 25));
			// OK hands back a new function object; the one passed in keeps its three points.
			Assert.NotSame(original, function);
			Assert.Contains(Units.GetProgramUnit(1, 3000), function.GetXValues());
			Assert.Equal(3, original.GetXValues().Length);
		}

		[Fact]
		public void InteractionFormulaDialogRefusesAnEmptyFormula()
		{
			var formula = new TInteractionFormula { Formula = "N/Nrd + M/Mrd" };
			using (var user = new User<TInteractionFormulaForm>(f =>
			{
				// A formula of only spaces counts as empty.
				f.edFormula.Text = " ";
				f.btnOK.Click();
				Assert.Equal(TColor.clRed, f.edFormula.Color);
				f.edFormula.Text = "(N/Nrd)^2 + M/Mrd";
				f.btnOK.Click();
			}))
				Assert.True(Dlg_InteractionFormula.Units.Dlg_InteractionFormula.ShowInteractionFormulaForm(ref formula));
			Assert.Equal("(N/Nrd)^2 + M/Mrd", formula.Formula);
		}

		[Fact]
		public void SoilLayersProfilesAreEditedOnCopiesTakenBackOnOk()
		{
			var profiles = new global::Galretia.TAdvList();
			profiles.Add(new TSoilLayersProfile(null) { Name = "A" });
			profiles.Add(new TSoilLayersProfile(null) { Name = "B" });
			var first = profiles[0];
			int index = 0;
			using (new User<TSoilLayersProfilForm>(f =>
			{
				// Deleting the chosen profile A leaves B shown, so the edits below go to B.
				f.btnDeleteProfile.Click();
				Assert.Equal("B", f.edName.Text);
				f.edName.Text = "Clay";
				// A nested scope answers the soil layer dialog that btnAddLayer opens.
				using (new User<TSoilLayerForm>(l => { l.edLayerThickness.Text = "4"; l.btnOK.Click(); }))
					f.btnAddLayer.Click();
				f.btnOK.Click();
			}))
				Assert.True(Dlg_SoilLayersProfile.Units.Dlg_SoilLayersProfile.ShowSoilLayersProfilForm(ref profiles, ref index));
			var clay = (TSoilLayersProfile)profiles[0];
			Assert.Equal((1, "Clay", 1, 4.0, 0), (profiles.Count, clay.Name, clay.Layers.Count, clay.Layers[0].LayerThickness, index));
			// The removed A object keeps its name, since the form worked on copies.
			Assert.Equal("A", ((TSoilLayersProfile)first).Name);
		}
	}
}
