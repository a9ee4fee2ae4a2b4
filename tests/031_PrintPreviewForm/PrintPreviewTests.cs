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
            var form = Box.PreviewForm = new TPreviewForm(Box);
            form.SetPreviewBox(Box);
            form.ToonPaginas = 1;
            form.MaakMetaFile();
            return form;
        }

        static TPrintPreviewBox Pages(int Count)
        {
            var box = new TPrintPreviewBox(null) { OnlyShowing = true };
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
            box.OnMakePreview += (s, canvas, res) =>
            {
                resolution = res;
                canvas.Pen.Color = TColor.clRed;
                canvases.Add(canvas);
                canvases.Add(box.NextPage());
                canvases.Add(box.NextPage());
            };
            box.OnCanvasChange += (s, c) => changed.Add(c);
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
            Assert.Equal(TColor.clRed, canvases[2].Pen.Color);
        }
    }
}
