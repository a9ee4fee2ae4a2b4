/*
 * Drives the print preview box and its form without a user, checking page building, navigation,
 * page layout, messages and captions. Pages come from the OnMakePreview handler: the box passes it
 * the first canvas and a resolution, and each NextPage call starts another page. Tests either call
 * Execute and read the form's state inside OnClosePreview, or use Built, which makes the form and
 * its pages the same way so that buttons and fields can be clicked and set directly.
 */
using System.Collections.Generic;
using Borland.Vcl;
using PrintPreview;
using PrintPreviewForm;
using Xunit;

namespace Tests.PrintPreview
{
    public class PrintPreviewTests
    {
        /// <summary>A box that only shows, with its form made and its pages built as Execute does.</summary>
        static TPreviewForm Built(TPrintPreviewBox Box)
        {
            // The box must know its form, and the form its box, before MaakMetaFile runs the
            // handler. Setting ToonPaginas = 1 starts in one-page view.
            var form = Box.PreviewForm = new TPreviewForm(Box);
            form.SetPreviewBox(Box);
            form.ToonPaginas = 1;
            form.MaakMetaFile();
            return form;
        }

        static TPrintPreviewBox Pages(int Count)
        {
            var box = new TPrintPreviewBox(null) { OnlyShowing = true };
            // The first page already exists when the handler runs, so Count − 1 calls to NextPage
            // give Count pages. Count = 1 adds none.
            box.OnMakePreview += (s, canvas, res) => { for (int i = 1; i < Count; i++) box.NextPage(); };
            return box;
        }

        [Fact]
        public void ExecuteBuildsPagesThroughOnMakePreviewAndNextPage()
        {
            var box = new TPrintPreviewBox(null) { OnlyShowing = true };
            var canvases = new List<TCanvas>();
            var changed = new List<TCanvas>();
            int resolution = 0, pages = 0, metafiles = 0;
            string status = null;
            // The first canvas plus the two returned by NextPage make three pages.
            box.OnMakePreview += (s, canvas, res) =>
            {
                resolution = res;
                canvas.Pen.Color = TColor.clRed;
                canvases.Add(canvas);
                canvases.Add(box.NextPage());
                canvases.Add(box.NextPage());
            };
            // OnCanvasChange fires for the canvases from NextPage but not for the first one, which
            // the GetRange(1, 2) comparison checks.
            box.OnCanvasChange += (s, c) => changed.Add(c);
            // The form's state is read here, while the preview is closing.
            box.OnClosePreview += (s, c) =>
            {
                pages = box.GetNumberOfPages();
                metafiles = box.PreviewForm.MFList.Count;
                status = box.PreviewForm.StatusBar1.Panels.get_Items(0).Text;
            };
            box.Execute();
            Assert.Equal((600, 3, 3, "1/3"), (resolution, pages, metafiles, status));
            Assert.Equal(canvases.GetRange(1, 2), changed);
            Assert.All(canvases, c => Assert.Equal(600, ((TMetaFileCanvasModified)c).Resolutie));
            // The red pen set on the first canvas is carried over to the third canvas.
            Assert.Equal(TColor.clRed, canvases[2].Pen.Color);
        }

        [Fact]
        public void NavigationStaysWithinThePages()
        {
            var form = Built(Pages(3));
            // On page 1 of 3 the back button is off and the forward button is on. The edit field
            // counts from 1, while HuidigePagina counts from 0.
            Assert.Equal((false, true, "1", "/ 3"), (form.VorigBut.Enabled, form.VolgendBut.Enabled, form.Edit1.Text, form.Label1.Caption));
            form.VolgendBut.Click();
            form.VolgendBut.Click();
            // The third click goes past the last page and is ignored, leaving index 2 with
            // LaatsteBut disabled.
            form.VolgendBut.Click();
            Assert.Equal((2, false, true), (form.HuidigePagina, form.LaatsteBut.Enabled, form.EersteBut.Enabled));
            // Typing 9 is out of range and leaves the page unchanged, while typing 2 moves to
            // index 1.
            form.Edit1.Text = "9";
            Assert.Equal(2, form.HuidigePagina);
            form.Edit1.Text = "2";
            Assert.Equal(1, form.HuidigePagina);
            form.EersteBut.Click();
            Assert.Equal((0, "1"), (form.HuidigePagina, form.Edit1.Text));
        }

        [Fact]
        public void PagesFitTheClientInOneAndTwoPageView()
        {
            var box = Pages(2);
            box.SetOrientationWhileOnlyShowing(true);
            var form = Built(box);
            // In one-page view page 0 spans 233 to 567 across and 60 to 540 down. Two-page view
            // narrows it to 40–360 and starts the second page at 440.
            Assert.Equal((60, 540, 233, 567), (form.BladRect[0].Top, form.BladRect[0].Bottom, form.BladRect[0].Left, form.BladRect[0].Right));
            form.TwoPageBut.Click();
            Assert.Equal((2, 40, 360, 440), (form.ToonPaginas, form.BladRect[0].Left, form.BladRect[0].Right, form.BladRect[1].Left));
            box.SetOrientationWhileOnlyShowing(false);
            // After the orientation changes, the old pages are removed and MaakMetaFile rebuilds
            // them, so the first metafile takes the new size.
            form.VerwijderPaginas();
            form.MaakMetaFile();
            var page = (Borland.Vcl.TMetafile)form.MFList.get_Items(0);
            Assert.Equal((6714, 4676), (page.Width, page.Height));
        }

        [Fact]
        public void APageIsAddedEvenWhenTheHandlerIsMissingOrFails()
        {
            var form = Built(new TPrintPreviewBox(null) { OnlyShowing = true });
            // With no handler assigned, the box shows this message, read back through
            // Dialogs.LastMessage.
            Assert.Equal("\"OnMakePreview\" event is not assigned ...", Borland.Vcl.Units.Dialogs.LastMessage);
            var box = new TPrintPreviewBox(null) { OnlyShowing = true };
            box.OnMakePreview += (s, c, r) => throw new System.InvalidOperationException("no data");
            var failed = Built(box);
            // A throwing handler's exception text is appended to the message. In both cases one
            // page and one metafile are still made.
            Assert.StartsWith("Unable to make preview : no data", Borland.Vcl.Units.Dialogs.LastMessage);
            Assert.Equal((1, 1, 1, 1), (form.AantalPaginas, form.MFList.Count, failed.AantalPaginas, failed.MFList.Count));
        }

        [Fact]
        public void TheShownFormFollowsLanguageCaptionAndShowOnlyMode()
        {
            var box = Pages(1);
            box.Language = TTaal.laNederlands;
            string caption = null, close = null;
            bool print = true;
            // OnOpenPreview may change the title by ref. The caption must end with the added text
            // and contain no dot.
            box.OnOpenPreview += (object s, ref TCanvas c, ref string title) => title += " - preview";
            box.OnClosePreview += (s, c) => (caption, close, print) = (box.PreviewForm.Caption, box.PreviewForm.SluitBut.Caption, box.PreviewForm.PrintBut.Enabled);
            box.Execute();
            // The Dutch language setting changes the close button's caption, and in show-only mode
            // the print button is disabled.
            Assert.Equal(("&Sluiten", false), (close, print));
            Assert.EndsWith(" - preview", caption);
            Assert.DoesNotContain(".", caption);
        }

        [Fact]
        public void PrintingFromAShowOnlyPreviewLeavesItShowOnly()
        {
            var box = Pages(2);
            // OnlyShowingWithPrintButtons allows printing from a show-only box.
            box.OnlyShowingWithPrintButtons = true;
            var form = Built(box);
            // The print dialog answers cancel: nobody presses OK here.
            form.PrintBut.Click();
            // After the cancelled print, the box is still show-only and keeps its two pages.
            Assert.Equal((true, 2), (box.OnlyShowing, form.AantalPaginas));
        }
    }
}
