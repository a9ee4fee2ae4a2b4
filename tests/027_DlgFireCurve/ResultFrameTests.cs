/*
 * Each test builds its own component with no owner and drives it directly, by setting properties,
 * clicking buttons or posting a message, then compares captions, bar positions and button states.
 * Expected captions are built from the same unit parameters the program uses, so they follow the
 * current unit settings. MainFormInterface.TimerRunning is shared state that the progress test
 * sets and then checks.
 */
using System;
using Borland.Vcl;
using Diamonds;
using Dlg_CalculationEvolution;
using ResultTypePanelBase;
using Scale;
using Xunit;
using static Diamonds.Units.MainInterface;

namespace Tests.DlgFireCurve
{
	/// <summary>What the main program shows while it calculates and with its results.</summary>
	[Collection("027 dialogs")]
	public class ResultFrameTests
	{
		[Fact]
		public void CalculationEvolutionShowsProgressAndStops()
		{
			var form = new TCalculationEvolutionForm(null);
			form.Show();
			form.SetCommentForGlobalCalculation("Frame 2 of 5");
			// The global bar gets 40 directly and the local bar gets 70 through the posted
			// message, so the tuple below tells the two bars apart.
			form.SetProgressPositionForGlobalCalculation(40);
			// The local calculation reports through a posted message (CM progress, 1025).
			MessageQueue.Post(form.Handle, 1025, new IntPtr(70), IntPtr.Zero);
			Assert.False(form.IsStoppedCalculation());
			Assert.Equal((40, 70, "Frame 2 of 5"), (form.ProgressBar1.Position, form.ProgressBar2.Position, form.Label1.Caption));
			// The timer flag is set first so that the check after StopCalculation can show it
			// turned off.
			MainFormInterface.TimerRunning = true;
			form.SpeedButton1.Click();
			Assert.True(form.IsStoppedCalculation());
			form.StopCalculation();
			Assert.False(MainFormInterface.TimerRunning);
			form.Free();
		}

		[Fact]
		public void TemperatureLoadFrameShowsItsValuesWithTheirSignsAndAsksToCopy()
		{
			var frame = new Frm_TemperatureLoad.TTemperatureLoadFrame(null);
			var units = MainFormInterface.GetUnitsParameters();
			frame.Total = -10;
			frame.GradientZ = 20;
			// Unit code 28 formats both values: the negative total keeps its minus sign and the
			// positive gradient gets an explicit plus.
			Assert.Equal(("-" + units.GetUserUnit(28, 10, false) + units.GetUnits(28, false), "+" + units.GetUserUnit(28, 20, false) + units.GetUnits(28, false)),
				(frame.Label5.Caption, frame.lblZgrad.Caption));
			object copied = null;
			frame.CopyTemperatureLoadClick += s => copied = s;
			frame.SpeedButton2.Click();
			Assert.Same(frame.SpeedButton2, copied);
		}

		[Fact]
		public void TemperatureLoadFrameLabelsTheYGradientSidesWhenOnlyTheYGradientIsAllowed()
		{
			var frame = new Frm_TemperatureLoad.TTemperatureLoadFrame(null);
			var units = MainFormInterface.GetUnitsParameters();
			// With only positive totals and the Y gradient allowed and a plate section set, both
			// side labels show the total, +10, with a space before the unit.
			frame.allowed = STemperatureLoadsAllowed.tlaPositive | STemperatureLoadsAllowed.tlaGradientY;
			frame.Total = 10;
			var plate = new GalreTia.TPlateSection(null);
			plate.Init();
			frame.SetSection(plate);
			string ten = "+" + units.GetUserUnit(28, 10, false) + " " + units.GetUnits(28, false);
			Assert.Equal((ten, ten), (frame.StaticText3.Caption, frame.StaticText4.Caption));
		}

		[Fact]
		public void ScaleSplitsTheRangeIntoSixths()
		{
			var scale = new TScale(null);
			var parameters = new TDrawingParameters();
			var rt = TResultType.TempAboveParentGroupSuppliedOrIToverridenVal;
			parameters.AbsoluteScales.Add(rt);
			// The values span 0 to 12, so the sixths step by 2: label 3 sits at 3 * 2 = 6 and
			// label 6 at 12.
			scale.Load(new TScaleLimitIncl { Values = new[] { 0.0, 5, 12 } }, false, rt, parameters);
			var units = MainFormInterface.GetUnitsParameters();
			Assert.True(scale.ScalePanel2.Visible);
			Assert.Equal((units.GetUserUnit(0, 0, false), units.GetUserUnit(0, 6, false), units.GetUserUnit(0, 12, false)),
				(scale.Scale2Label0.Caption, scale.Scale2Label3.Caption, scale.Scale2Label6.Caption));
		}

		[Fact]
		public void ResultTypeButtonsTellWhichResultIsChosen()
		{
			var panel = new TResultTypePanelBase(null);
			TResultType first = 0, second = (TResultType)3;
			panel.Add(first, second);
			object chosen = null;
			panel.OnChange += s => chosen = s;
			// The panel's first two components are the buttons Add created, in the order first,
			// second.
			var buttons = new[] { (TResultTypeButton)TComponentHelper.get_Components(panel, 0), (TResultTypeButton)TComponentHelper.get_Components(panel, 1) };
			buttons[1].Click();
			Assert.Equal(second, ((TResultTypeButton)chosen).ResultType);
			panel.SetActiveResultType(first, false);
			Assert.Equal((true, false), (buttons[0].Down, buttons[1].Down));
			// Type 9 has no button here, so the second type's button ends up down and the first's
			// up.
			panel.SetActiveResultType((TResultType)9, second, true);
			Assert.Equal((false, true, buttons[1]), (buttons[0].Down, buttons[1].Down, chosen));
		}
	}
}
