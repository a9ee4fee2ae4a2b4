/*
 * Builds three frames with no owner and drives their buttons directly, checking the state each
 * frame keeps and the events it raises. The support type frame is checked for its index, its down
 * buttons and OnChange. The train set frame is checked for its caption and close event, and the
 * loads frame for its panels under locking.
 */
using Borland.Vcl;
using Diamonds;
using Frm_Loads;
using Frm_SupportTypes;
using Frm_TrainSet;
using Xunit;

namespace Tests.DlgFireCurve
{
	public class FrameTests
	{
		[Fact]
		public void SupportTypeButtonsSelectOneSupportAndTellTheOwner()
		{
			var frame = new TSupportTypeFrame(null);
			int changes = 0;
			frame.OnChange += s => changes++;
			frame.SpeedButton7.Click();
			// SpeedButton7 gives support index 5 and is the only one of the three checked buttons
			// left down.
			Assert.Equal((5, true, false, false), (frame.SupportIndex, frame.SpeedButton7.Down, frame.SpeedButton1.Down, frame.sbOther.Down));
			frame.SpeedButton7.Click();
			frame.SupportIndex = 12;
			// A second click on the same button plus the index set in code raised OnChange twice
			// between them. Index 12 puts sbOther down and releases SpeedButton7.
			Assert.Equal((2, true, false), (changes, frame.sbOther.Down, frame.SpeedButton7.Down));
		}

		[Fact]
		public void TrainSetFrameShowsItsSetAndAsksToClose()
		{
			var frame = new TTrainSetFrame(null) { RowIndex = 3 };
			frame.TrainSet = new TTrainSet { TrainIndex = 2, Tracks = new TTrainTrack[3] };
			// The caption is built from the train index 2 and the length 3 of Tracks.
			Assert.Equal("A train set with train 2: 3 tracks", frame.Label1.Caption);
			object closed = null;
			frame.OnCloseClicked += s => closed = s;
			frame.SpeedButton1.Click();
			// The close button passes the frame itself as the event's sender.
			Assert.Same(frame, closed);
		}

		[Fact]
		public void LoadsFrameOpensOnePanelAtATimeAndKeepsLockedOnesShut()
		{
			var frame = new TFrameLoads(null);
			Assert.False(frame.pnlSnow.Visible || frame.pnlWind.Visible);
			frame.btnSnow.Click();
			Assert.True(frame.pnlSnow.Visible);
			frame.imgSnow.Click();
			// Clicking the image inside the open panel shuts it again.
			Assert.False(frame.pnlSnow.Visible);
			frame.LockPanel(EPanelFeature.pfWind, true);
			frame.btnWind.Click();
			// The locked wind panel stays shut when its button is clicked.
			Assert.False(frame.pnlWind.Visible);
		}

		/// <summary>Unlocking a feature shows its header again, shut.</summary>
		[Fact]
		public void LoadsFrameShowsAnUnlockedFeatureAgain()
		{
			var frame = new TFrameLoads(null);
			frame.LockPanel(EPanelFeature.pfWind, true);
			Assert.False(frame.pnlWindButton.Visible);
			frame.LockPanel(EPanelFeature.pfWind, false);
			Assert.Equal((true, false), (frame.pnlWindButton.Visible, frame.pnlWind.Visible));
		}
	}
}
