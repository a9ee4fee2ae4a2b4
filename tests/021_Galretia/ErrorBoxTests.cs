/*
 * Tests the error box form: showing an exception with and without its details, listing several
 * errors as one sentence, and the shared instance behind ShowForm. Each test calls
 * TranslationFile.Ensure before touching the form.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using static Borland.Vcl.Units.Messages;
using GalreTia;
using Xunit;

namespace Tests.Galretia
{
    public class ErrorBoxTests
    {
        /// <summary>
        /// Posts two mouse messages to the control's window handle; posting queues them until the
        /// form processes its messages.
        /// </summary>
        static void Click(TWinControl c)
        {
            MessageQueue.Post(c.Handle, WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
            MessageQueue.Post(c.Handle, 0x202, IntPtr.Zero, IntPtr.Zero);
        }

        [Fact]
        public void ShowsTheMessageAndOpensItsDetailsOnRequest()
        {
            TranslationFile.Ensure();
            var box = new TErrorbox((Component)null);
            // The clicks are queued before Show, so the box handles them while it is shown: the
            // details click opens the memo and the OK click then closes the box.
            Click(box.ButtonDetails);
            Click(box.ButtonOK);
            box.Show(new InvalidOperationException("boom"), "");
            Assert.Equal("boom", box.Label1.Caption);
            Assert.StartsWith("boom\r\n\r\n", box.Memo1.Text);
            Assert.True(box.Memo1.Visible);
            Assert.Equal(276, box.Height);
            Assert.StartsWith("<<", box.ButtonDetails.Caption);

            // Without clicks the details stay hidden, and a non-empty message replaces the
            // exception text in the label.
            box.Show(new Exception("again"), "custom");
            Assert.Equal("custom", box.Label1.Caption);
            Assert.False(box.Memo1.Visible);
            Assert.Equal(159, box.Height);
        }

        [Fact]
        public void ErrorListEndsWithAFullStopAndCancelOnlyWhenAsked()
        {
            TranslationFile.Ensure();
            var errors = new TErrorList();
            errors.PushError("a"); errors.PushError("b"); errors.PushError("c");
            // The buttons argument is a bit set with one bit for each TMsgDlgBtn ordinal.
            Assert.Equal(2, TErrorbox.ShowNewErrorForm(null, errors, "general", "head", "\r\n", "", (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK)));
            var box = new TErrorbox((Component)null);
            box.Show(errors, "general", "head", "; ", "msg", (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbOK) | (1 << (int)TMsgDlgBtn.mbCancel)));
            // The errors follow the heading and a line break, are joined by the separator, and the
            // last one gets a full stop.
            Assert.Equal("head\r\na; b; c.", box.Memo1.Text);
            Assert.True(box.ButtonCancel.Visible);
            Assert.Equal("general", box.lblGeneral.Caption);
        }

        [Fact]
        public void ShowFormUsesTheSharedErrorBox()
        {
            TranslationFile.Ensure();
            TErrorbox.ShowForm(null, new Exception("shared"), "");
            // ShowForm reuses the static ErrorBox instance, whose label keeps the last message
            // shown.
            Assert.Equal("shared", GalreTia.Units.Dlg_ErrorBox.ErrorBox.Label1.Caption);
        }
    }
}
