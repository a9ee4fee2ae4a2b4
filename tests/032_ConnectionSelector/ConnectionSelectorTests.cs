/*
 * Tests TConnectionSelector by finding its buttons in the control tree and clicking them as a user
 * would. All walks the tree. Button picks a TFlatButton by its height and left edge, and Slot
 * picks a TSpeedButton by its two-digit name. Selector applies language 1 and then calls Init, the
 * same order the first test follows by hand before it reads captions and hints.
 */
using System.Collections.Generic;
using System.Linq;
using Borland.Vcl;
using ConnectionSelector;
using ConnectionSelector.Units;
using ElnoLia.Components;
using Xunit;

namespace Tests.ConnectionSelector
{
    public class ConnectionSelectorTests
    {
        /// <summary>
        /// Yields each control before its children and recurses into every windowed control, so
        /// controls nested in panels are found too.
        /// </summary>
        static IEnumerable<TControl> All(TWinControl W)
        {
            for (int i = 0; i < W.ControlCount; i++)
            {
                var c = W.get_Controls(i);
                yield return c;
                if (c is TWinControl w) foreach (var d in All(w)) yield return d;
            }
        }

        /// <summary>The flag buttons are 68 high (EC3 at 20, IS800 at 150, AISC at 280), the type buttons 65 (at 5, 205, 405).</summary>
        static TFlatButton Button(TConnectionSelector S, int Height, int Left) => All(S).OfType<TFlatButton>().Single(b => b.Height == Height && b.Left == Left);
        /// <summary>
        /// Single throws unless exactly one speed button has the name. For example, Nr 3 looks for
        /// "SpeedButton03".
        /// </summary>
        static TSpeedButton Slot(TConnectionSelector S, int Nr) => All(S).OfType<TSpeedButton>().Single(b => b.Name == "SpeedButton" + Nr.ToString("00"));

        static TConnectionSelector Selector()
        {
            var s = new TConnectionSelector(null);
            s.SetLanguage(1);
            s.Init();
            return s;
        }

        [Fact]
        public void InitLanguageNormAndConnectionSelectionRaiseTheEvents()
        {
            var s = new TConnectionSelector(null);
            var changes = new List<(TCSNorm, TCSConnection)>();
            object ok = null;
            // Records the norm and connection at each event, so the test checks both how many
            // events fired and the state at each one.
            s.OnNormChange = x => changes.Add((s.Norm, s.Connection));
            s.OnOKClick = x => ok = x;
            s.SetLanguage(1);
            s.Init();
            Assert.Equal("Moment connections", Button(s, 65, 5).Caption);
            Assert.Equal("End plate", Slot(s, 2).Hint);
            s.Norm = TCSNorm.csnAISC;
            // The second assignment of the same norm adds no entry to changes.
            s.Norm = TCSNorm.csnAISC;
            Slot(s, 3).Click();
            Assert.Equal(TCSConnection.cscFlangePlate, s.Connection);
            Button(s, 65, 205).Click();
            Assert.Equal(TCSConnection.cscFinPlate, s.Connection);
            var okButton = All(s).OfType<TButton>().Single();
            okButton.Click();
            Assert.Same(okButton, ok);
            // The first entry was raised before Norm was set, during SetLanguage or Init. The slot
            // and type clicks changed the connection but added no entries.
            Assert.Equal(new[] { (TCSNorm.csnEC3, TCSConnection.cscWelded), (TCSNorm.csnAISC, TCSConnection.cscWelded) }, changes);
        }

        [Fact]
        public void SlotsFollowTheGroupOfTheNormAndType()
        {
            var s = Selector();
            // After Init the first four slots are shown and the fifth is hidden.
            Assert.Equal(new[] { true, true, true, true, false }, Enumerable.Range(1, 5).Select(i => Slot(s, i).Visible));
            Assert.False(Slot(s, 3).Enabled);
            Assert.NotEqual(System.IntPtr.Zero, Slot(s, 4).Glyph.Handle);
            Assert.Equal("", Slot(s, 5).Hint);
            // Height 68 at left 150 is the IS800 flag button. Choosing it hides the third type
            // button.
            Button(s, 68, 150).Click();
            Assert.Equal((TCSNorm.csnIS800, false), (s.Norm, Button(s, 65, 405).Visible));
            Button(s, 65, 205).Click();
            // The fin plate type hides slot 2, and clicking that hidden slot leaves the connection
            // unchanged.
            Assert.Equal((TCSConnection.cscFinPlate, false), (s.Connection, Slot(s, 2).Visible));
            Slot(s, 2).Click();
            Assert.Equal(TCSConnection.cscFinPlate, s.Connection);
        }

        [Fact]
        public void DisabledNormSelectionLeavesOnlyTheCurrentNorm()
        {
            var s = Selector();
            s.Norm = TCSNorm.csnAISC;
            s.NormSelectionEnabled = false;
            // With norm selection off, only the current norm's button (AISC at 280) stays enabled.
            // Turning it back on enables the others again.
            Assert.Equal((false, false, true), (Button(s, 68, 20).Enabled, Button(s, 68, 150).Enabled, Button(s, 68, 280).Enabled));
            s.NormSelectionEnabled = true;
            Assert.True(Button(s, 68, 20).Enabled && Button(s, 68, 150).Enabled);
        }
    }
}
