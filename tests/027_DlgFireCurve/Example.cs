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

			var sections = new[] { new TSectionInfo { ParentSectionID = Guid.NewGuid(), Length = 6 } };
			Out.WriteLine("section sets: " + Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(new TSectionSetsDatabase(), sections, Guid.Empty, null, 0, ""));

			Out.WriteLine("train library: " + Dlg_TrainLibrary.Units.Dlg_TrainLibrary.ShowTrainLibraryDialog(out int train) + " " + train);

			var connection = new TParametricConnection { Stiffness = 5000 };
			Out.WriteLine("parametric connection: " + Dlg_ParametricConnection.Units.Dlg_ParametricConnection.ShowParametricConnectionForm(ref connection, false, out _, out _));

			Assert.Equal((2.0, null, 5000.0), (layer.LayerThickness, curve, connection.Stiffness));
		}
	}
}
