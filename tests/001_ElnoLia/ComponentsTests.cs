/*
 * Drives the ElnoLia components the way a running program would, by sending window messages
 * straight to a control with Perform or posting them to MessageQueue for
 * Application.ProcessMessages to deliver, and then checks the states, events and counters that
 * result. Press and At build the mouse input that every test shares. Two small subclasses open up
 * protected behaviour: a frame whose selection can be read back and whose layout gives it a
 * button, and a multi-select list box whose held press can be run on demand. Each test builds its
 * own controls; only the last one touches the shared component palette.
 */
using System;
using System.Linq;
using Borland.Vcl;
using static Borland.Vcl.Units.Messages;
using ElnoLia.Components;
using ElnoLia.Components.Units;
using Xunit;

namespace Tests.ElnoLia
{
    /// <summary>A select frame that keeps its selection, laid out by TTestFrame.dfm.</summary>
    public class TTestFrame : TSelectFrame
    {
        public TFlatButton FlatButton1;
        public int Clicks;
        public TTestFrame(System.ComponentModel.Component AOwner) : base(AOwner) { }
        /// <summary>
        /// Selected reads and writes fSelected directly, so whatever the list box sets on this
        /// frame can be read back through box[index].
        /// </summary>
        protected override bool get_Selected() => fSelected;
        protected override void set_Selected(bool value) => fSelected = value;
        /// <summary>
        /// FrameGetsItsControlsAndEventsFromItsLayout expects a press on FlatButton1 to reach this
        /// method, so the frame's layout has to bind it as the button's click handler.
        /// </summary>
        public void FlatButton1Click(object Sender) => Clicks++;
    }

    /// <summary>A list box with multiple selection whose held press can be played out.</summary>
    public class TMultiSelectListbox : TControlListbox
    {
        public TMultiSelectListbox() : base(null) { fMultiSelect = true; DragItemsEnabled = true; }
        /// <summary>
        /// Exposes the protected DelayStartDrag so that a test can run it between a press and the
        /// message that follows.
        /// </summary>
        public void HoldPress() => DelayStartDrag(this);
    }

    public class ComponentsTests
    {
        /// <summary>
        /// Packs X into the low 16 bits and Y into the high 16 bits of the message parameter, so
        /// At(5, 5) is 5 &lt;&lt; 16 | 5 = 327685. A negative X keeps only its low word: At(-90, 5)
        /// carries 65446 there, and the receiver has to sign-extend it to get -90 back.
        /// </summary>
        static IntPtr At(int X, int Y) => (IntPtr)(((Y & 0xFFFF) << 16) | (X & 0xFFFF));
        /// <summary>
        /// Sends WM_LBUTTONDOWN and then message 514 at the same point; in these tests that pair
        /// makes a control click once. The default (5, 5) lies inside every control that is pressed
        /// here.
        /// </summary>
        static void Press(TControl C, int X = 5, int Y = 5) { C.Perform(WM_LBUTTONDOWN, IntPtr.Zero, At(X, Y)); C.Perform(514, IntPtr.Zero, At(X, Y)); }

        [Fact]
        public void FlatButtonsOfAGroupStayExclusiveAndClickOnRelease()
        {
            var panel = new TPanel(null);
            var a = new TFlatButton(panel) { Parent = panel, GroupIndex = 1 };
            var b = new TFlatButton(panel) { Parent = panel, GroupIndex = 1 };
            int clicks = 0;
            a.OnClick = s => clicks++;
            // While b is down, pressing a in the same group 1 puts a down, raises b and runs a's
            // OnClick once.
            b.Down = true;
            Press(a);
            Assert.Equal((true, false, 1), (a.Down, b.Down, clicks));
            // Assigning false does not raise a: as asserted, the down button of a group stays down
            // until another button in the group goes down.
            a.Down = false;
            Assert.True(a.Down);
            // The press begins at x = 5, but the next message comes at x = 40, away from it, and
            // no click is counted.
            a.Perform(WM_LBUTTONDOWN, IntPtr.Zero, At(5, 5));
            a.Perform(514, IntPtr.Zero, At(40, 5));
            Assert.Equal(1, clicks);
            // c has no group, so Down = true does not stick. Its 32×16 glyph holds 32 / 16 = 2
            // images, which gives ng2.
            var c = new TFlatButton(null) { Caption = "&Ok", Glyph = new TBitmap { Width = 32, Height = 16 } };
            c.Down = true;
            Assert.Equal((false, TNumGlyphs.ng2), (c.Down, c.NumGlyphs));
            c.OnClick = a.OnClick;
            // The character 'O', marked by & in the caption, is answered with 0 while c has no
            // parent on a shown form; once the form is shown, the same message answers 1 and runs
            // OnClick, which takes clicks to 2.
            Assert.Equal(IntPtr.Zero, c.Perform(45062, (IntPtr)'O', IntPtr.Zero));
            var form = new TForm(null);
            panel.Parent = form;
            c.Parent = panel;
            form.Show();
            Assert.Equal((IntPtr)1, c.Perform(45062, (IntPtr)'O', IntPtr.Zero));
            Assert.Equal(2, clicks);
            c.Enabled = false;
            // No assertion follows: the message sent to a disabled button only has to run without
            // throwing.
            c.Perform(15, IntPtr.Zero, IntPtr.Zero);
            var act = new TCustomAction(null) { Checked = true, GroupIndex = 1 };
            int runs = 0;
            act.OnExecute = s => runs++;
            // b now takes its group from a checked action. Pressing a must raise b and uncheck the
            // action too, while b.Click still runs the action's OnExecute once.
            b.Action = act;
            b.Down = true;
            Press(a);
            Assert.Equal((true, false, false), (a.Down, b.Down, act.Checked));
            b.Click();
            Assert.Equal(1, runs);
        }

        [Fact]
        public void ButtonGlyphSplitsItsImageAndCachesOneListPerSize()
        {
            var g = new TButtonGlyph();
            g.Glyph = new TBitmap { Width = 64, Height = 16 };
            Assert.Equal(TNumGlyphs.ng4, g.NumGlyphs);
            // Asking twice for one state gives the same index, so each state's glyph is built
            // once; a different state gets an index of its own.
            int up = g.CreateButtonGlyph(TButtonState.bsUp);
            Assert.Equal(up, g.CreateButtonGlyph(TButtonState.bsUp));
            Assert.NotEqual(up, g.CreateButtonGlyph(TButtonState.bsDisabled));
            // 80 / 16 = 5 images is not taken, so NumGlyphs falls back to ng1, whereas 64 / 16 = 4
            // above gave ng4.
            g.Glyph = new TBitmap { Width = 80, Height = 16 };
            Assert.Equal(TNumGlyphs.ng1, g.NumGlyphs);

            // GetList hands out one list per width and height. A returned list that still holds an
            // image is handed out again, and once both lists have been returned empty, the cache
            // reports Empty.
            var cache = new TGlyphCache();
            var list = cache.GetList(16, 16);
            Assert.Same(list, cache.GetList(16, 16));
            Assert.NotSame(list, cache.GetList(16, 24));
            int i = list.AddMasked(new TBitmap(), TColor.clNone);
            cache.ReturnList(list);
            Assert.Same(list, cache.GetList(16, 16));
            list.Delete(i);
            cache.ReturnList(list);
            cache.ReturnList(cache.GetList(16, 24));
            Assert.True(cache.Empty());
        }

        [Fact]
        public void ControlListboxSelectsFramesFromQueuedClicksAndMovesThem()
        {
            var box = new TControlListbox(null);
            var frames = Enumerable.Range(0, 3).Select(_ => new TTestFrame(null)).ToArray();
            foreach (var f in frames) box.AddItem(f);
            // AddItem parents each frame to the box, selects only the first one and stacks the
            // frames 40 apart, which is the height their layout gives them.
            Assert.Same(box, frames[0].Parent);
            Assert.Equal(new[] { true, false, false }, frames.Select(f => box[box.IndexOf(f)]));
            Assert.Equal((0, 40, 80), (frames[0].Top, frames[1].Top, frames[2].Top));
            int selects = 0;
            box.OnSelect += s => selects++;
            // Setting a selection in code moves SelectedIndex to 2 but raises no OnSelect.
            box[2] = true;
            Assert.Equal((2, 0), (box.SelectedIndex(), selects));
            // A posted press changes nothing until ProcessMessages delivers it; then frame 1 is
            // selected and OnSelect runs once.
            MessageQueue.Post(frames[1].Handle, WM_LBUTTONDOWN, IntPtr.Zero, At(5, 5));
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.Equal((1, 1), (box.SelectedIndex(), selects));
            // MoveItem(2, 0) takes the item at index 0 to index 2, so the order f0, f1, f2 becomes
            // f1, f2, f0 and the frames' indexes read 2, 0, 1.
            box.MoveItem(2, 0);
            Assert.Equal(new[] { 2, 0, 1 }, frames.Select(f => box.IndexOf(f)));
            box.RemoveAt(0);
            Assert.Equal(2, box.ItemCount());
        }

        [Fact]
        public void HoldingTheOnlySelectedFrameUnderMultipleSelectionStartsNoDrag()
        {
            var box = new TMultiSelectListbox();
            var frame = new TTestFrame(null);
            box.AddItem(frame);
            // Under multiple selection, the press alone selects nothing, so SelectedIndex stays -1
            // although the frame is the only item.
            MessageQueue.Post(frame.Handle, 513, IntPtr.Zero, At(5, 5));
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.Equal(-1, box.SelectedIndex());
            // After the held press and the message that follows, the frame is still unselected and
            // still in the box, so no drag moved or removed it.
            box.HoldPress();
            MessageQueue.Post(frame.Handle, 514, IntPtr.Zero, At(5, 5));
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            Assert.Equal((-1, 1), (box.SelectedIndex(), box.ItemCount()));
        }

        [Fact]
        public void FrameGetsItsControlsAndEventsFromItsLayout()
        {
            var f = new TTestFrame(null);
            // The name, the height and the button with its caption all come from the frame's
            // layout, not from TTestFrame's code.
            Assert.Equal(("TestFrame", 40, "&Go"), (f.Name, f.Height, f.FlatButton1.Caption));
            Assert.Same(f, f.FlatButton1.Parent);
            Press(f.FlatButton1);
            Assert.Equal(1, f.Clicks);
        }

        [Fact]
        public void CheckAllButtonFollowsAndSetsTheConnectedList()
        {
            var list = new TCheckListBox(null);
            foreach (var s in new[] { "a", "b", "c" }) list.Items.Add(s);
            int own = 0;
            TNotifyEvent handler = s => own++;
            list.OnClickCheck = handler;
            // With one of the three items checked, the connected button is in csIndeterminate.
            list.set_Checked(1, true);
            var btn = new TCheckAllBtn(null) { Caption = "All" };
            btn.ConnectCheckListBox(list);
            Assert.Equal(ECheckedState.csIndeterminate, btn.CheckedState);
            // Clicking checks every item and calls the list's own OnClickCheck handler once.
            btn.Click();
            Assert.Equal((ECheckedState.csChecked, true, 1), (btn.CheckedState, Enumerable.Range(0, 3).All(list.get_Checked), own));
            // No assertion: this message only has to be handled without throwing before the press.
            btn.Perform(15, IntPtr.Zero, IntPtr.Zero);
            // The press unchecks every item and calls the list's handler once more, so own is now
            // 2.
            Press(btn);
            Assert.Equal((ECheckedState.csUnchecked, false), (btn.CheckedState, list.get_Checked(2)));
            // The list's OnClickCheck, which the connected button replaced, updates the button to
            // csIndeterminate and still reaches the old handler, taking own to 3.
            list.set_Checked(0, true);
            list.OnClickCheck(list);
            Assert.Equal((ECheckedState.csIndeterminate, 3), (btn.CheckedState, own));
            btn.DisconnectCheckListBox();
            // Disconnecting puts the list's original handler back, as the same delegate instance.
            Assert.Same(handler, list.OnClickCheck);
        }

        [Fact]
        public void CheckSwitchButtonSwitchesOnEachClick()
        {
            var b = new TCheckSwitchBtn(null);
            int changes = 0;
            b.OnChange = s => changes++;
            Press(b);
            Assert.Equal((true, 1), (b.Checked, changes));
            b.Perform(15, IntPtr.Zero, IntPtr.Zero);
            b.Click();
            Assert.Equal((false, 2), (b.Checked, changes));
        }

        [Fact]
        public void SpinEditStepsWithinItsBoundsFromButtonsKeysAndRepeats()
        {
            var s = new TSpinEditBS(null) { MinValue = 0, MaxValue = 10 };
            int changes = 0;
            s.OnChange = _ => changes++;
            // 12 is clamped to MaxValue 10, and OnChange runs once for it.
            s.Value = 12;
            Assert.Equal((10, 1), (s.Value, changes));
            // At MaxValue the up button does nothing; the down button steps to 9, and message 256
            // with 38 steps back up to 10.
            Press(s.Button.UpButton);
            Assert.Equal(10, s.Value);
            Press(s.Button.DownButton);
            Assert.Equal(9, s.Value);
            s.Perform(256, (IntPtr)38, IntPtr.Zero);
            Assert.Equal(10, s.Value);
            var down = s.Button.DownButton;
            // Holding the down button starts a timer, the button's first component, at
            // InitRepeatPause. Each tick steps once, 10 → 9 → 8, and the interval becomes
            // RepeatPause. The next message steps once more, to 7, and stops the timer.
            down.Perform(WM_LBUTTONDOWN, IntPtr.Zero, At(5, 5));
            var timer = (TTimer)Borland.Vcl.TComponentHelper.get_Components(down, 0);
            Assert.Equal(Spin.InitRepeatPause, timer.Interval);
            timer.Timer();
            timer.Timer();
            Assert.Equal((8, Spin.RepeatPause), (s.Value, timer.Interval));
            down.Perform(514, IntPtr.Zero, At(5, 5));
            Assert.Equal((7, false), (s.Value, timer.Enabled));
            // Text that is not a number gives Value 0.
            s.Text = "x";
            Assert.Equal(0, s.Value);
        }

        [Fact]
        public void SplitterResizesTheControlBeforeItButNotBelowMinSize()
        {
            var panel = new TPanel(null);
            var left = new TPanel(panel) { Parent = panel, Align = TAlign.alLeft, Width = 100 };
            var split = new TBSSplitter(panel) { Parent = panel, Left = 100 };
            int moved = 0;
            split.OnMoved = _ => moved++;
            // The drag starts at x = 0 on the splitter; moving to x = 50 widens the left panel
            // from 100 to 150.
            split.Perform(WM_LBUTTONDOWN, IntPtr.Zero, At(0, 5));
            split.Perform(512, IntPtr.Zero, At(50, 5));
            Assert.Equal(150, left.Width);
            // 100 − 90 would leave 10, but the width stops at 30, and OnMoved runs only once over
            // the whole drag.
            split.Perform(512, IntPtr.Zero, At(-90, 5));
            split.Perform(514, IntPtr.Zero, At(-90, 5));
            Assert.Equal((30, 1), (left.Width, moved));
        }

        [Fact]
        public void RegisterPutsTheComponentsOnThePalette()
        {
            // The Register calls put their types on palette pages in the order of the calls: eight
            // types on the GalreTia page, while TFlatButton and TTaalbox go to Samples.
            BaseFrame.Register(); BorderedPanel.Register(); BSSplitter.Register(); CheckAllButton.Register(); CheckSwitchButton.Register();
            ControlListbox.Register(); FlatButton.Register(); SelectFrame.Register(); Spin.Register(); Language.Units.Language.Register();
            Assert.Equal(new[] { typeof(TBaseFrame), typeof(TBorderedPanel), typeof(TBSSplitter), typeof(TCheckAllBtn), typeof(TCheckSwitchBtn),
                typeof(TControlListbox), typeof(TSelectFrame), typeof(TSpinEditBS) }, Borland.Vcl.Units.Classes.Palette["GalreTia"]);
            Assert.Equal(new[] { typeof(TFlatButton), typeof(Language.TTaalbox) }, Borland.Vcl.Units.Classes.Palette["Samples"]);
        }
    }
}
