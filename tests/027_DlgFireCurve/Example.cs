/*
 * Calls each dialog's entry function once with small objects and writes every return value to the
 * test output; no User scope answers any of them. The language and the train library are set
 * before the first dialog opens. The asserts at the end check that the layer, curve, connection,
 * factor, functions, formula and bar exposure time are still as they were made.
 */
using System;
using Diamonds;
using Xunit;
using Xunit.Abstractions;
using static Diamonds.Units.MainInterface;

namespace Tests.DlgFireCurve
{
	/// <summary>
	/// The README's example: the main program's part, done here. It sets up the main form's interface,
	/// makes the objects and opens each dialog in the build through its entry function; nobody answers
	/// the dialogs here, so each one ends as if cancelled and leaves its objects as they were.
	/// </summary>
	[Collection("027 dialogs")]
	public class Example
	{
		/// <summary>
		/// xUnit's per-test output; each dialog's result is written here rather than asserted.
		/// </summary>
		readonly ITestOutputHelper Out;
		public Example(ITestOutputHelper Out) { this.Out = Out; }

		[Fact]
		public void OpensEachDialog()
		{
			MainFormInterface.Language = 0;
			MainFormInterface.LoadTrainLibrary.Add(new TTrain { Name = "LM71", L = 25 });

			var layer = new TSoilLayer { LayerThickness = 2, E = 12000 };
			Out.WriteLine("soil layer: " + Dlg_SoilLayer.Units.Dlg_SoilLayer.ShowSoilLayerForm(true, ref layer));

			TCustomFireCurve curve = null;
			Out.WriteLine("fire curve editor: " + Dlg_FireCurveEditor.Units.Dlg_FireCurveEditor.ShowFireCurveEditorDialog(ref curve, 0, ""));

			var store = new TFireStore();
			store.AddFireCurve(new TFireCurve { CurveType = EFireCurveType.fctISO834 });
			// The bar's FireCurveID is the ID the store gave its first curve, so the bar refers to
			// a curve the store holds.
			IModelBar[] bars = { new Bar { ElementNumber = 1, FireInfo = { FireCurveID = store.get_FireCurve(0).ID, ExposureTime = 30 } } };
			Out.WriteLine("fire curve: " + Dlg_FireCurve.Units.Dlg_FireCurve.ShowFireCurveDialog(ref store, ref bars, new TSectionSetsDatabase(), 0, "", 0));

			var sections = new[] { new TSectionInfo { ParentSectionID = Guid.NewGuid(), Length = 6 } };
			Out.WriteLine("section sets: " + Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(new TSectionSetsDatabase(), sections, Guid.Empty, null, 0, ""));

			// train is declared inside the call. String concatenation evaluates left to right, so
			// the out value is set by the time it is appended.
			Out.WriteLine("train library: " + Dlg_TrainLibrary.Units.Dlg_TrainLibrary.ShowTrainLibraryDialog(out int train) + " " + train);

			var connection = new TParametricConnection { Stiffness = 5000 };
			// The two discarded outs are the flags that report whether stiffness and limitation
			// changed.
			Out.WriteLine("parametric connection: " + Dlg_ParametricConnection.Units.Dlg_ParametricConnection.ShowParametricConnectionForm(ref connection, false, out _, out _));

			var lm71 = new TTrain { Name = "LM71", L = 25 };
			// Prints whether a train came back, not the train itself.
			Out.WriteLine("train definition: " + (Dlg_TrainDefinition.Units.Dlg_TrainDefinition.ShowTrainDefinitionDialog(lm71) != null));

			double factor = 1.5;
			Out.WriteLine("catch a value: " + Dlg_CatchAValue.Units.Dlg_CatchAValue.ShowFormToCatchAValue(ref factor, false, 0, 10, "Factor", "Load factor?"));

			var springs = new TXYFunctionCollection { Category = 25 };
			var spring = new TXYFunction { Name = "k" };
			spring.SetXValues(new[] { -1.0, 0, 1 });
			// Three x points -1, 0 and 1; a new double[3] is zero-filled, so every y is 0.
			spring.SetYValues(new double[3]);
			springs.Add(spring);
			int index = 0;
			Out.WriteLine("custom functions: " + Dlg_CustomFunction.Units.Dlg_CustomFunction.ShowCustomFunctionForm(ref springs, ref index));
			// The same spring object that sits in springs is passed by ref here.
			Out.WriteLine("single custom function: " + Dlg_SingleCustomFunction.Units.Dlg_SingleCustomFunction.ShowSingleCustomFunctionForm(ref spring, 25));

			var formula = new TInteractionFormula { Formula = "N/Nrd + M/Mrd" };
			Out.WriteLine("interaction formula: " + Dlg_InteractionFormula.Units.Dlg_InteractionFormula.ShowInteractionFormulaForm(ref formula));

			// global:: resolves Galretia from the root namespace.
			var profiles = new global::Galretia.TAdvList();
			profiles.Add(new TSoilLayersProfile(null) { Name = "Clay" });
			int profile = 0;
			Out.WriteLine("soil layers profiles: " + Dlg_SoilLayersProfile.Units.Dlg_SoilLayersProfile.ShowSoilLayersProfilForm(ref profiles, ref profile));

			// Unchanged after all the unanswered dialogs: thickness 2, the curve still null and
			// stiffness 5000.
			Assert.Equal((2.0, null, 5000.0), (layer.LayerThickness, curve, connection.Stiffness));
			// Factor 1.5, one spring in the collection and the original formula text.
			Assert.Equal((1.5, 1, "N/Nrd + M/Mrd"), (factor, springs.Count, formula.Formula));
			Assert.Equal(30.0, bars[0].FireInfo.ExposureTime);
		}
	}
}
