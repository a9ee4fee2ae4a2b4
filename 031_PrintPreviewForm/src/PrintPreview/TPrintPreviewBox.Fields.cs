namespace PrintPreview {
    
    /// <summary>
    /// The field half of the print preview box: its settings, the preview form of the running
    /// Execute, the canvas handed to OnOpenPreview and OnClosePreview, and the event handlers.
    /// </summary>
    public partial class TPrintPreviewBox {
        internal bool fShowPrintDialog;
        internal PrintPreview.TTaal fLanguage;
        internal bool FClipping;
        /// <summary>Prints straight to the printer in Execute; the PrintWithoutPreview setter leaves it false.</summary>
        internal bool FPrintWithoutPreview;
        /// <summary>What PrintWithoutPreview was set to: Execute then prints through the form's print button.</summary>
        internal bool FPrintWithoutPreview2;
        internal bool FOnlyShowing;
        internal bool FOnlyShowingWithPrintButtons;
        /// <summary>Page orientation while only showing.</summary>
        internal bool FPortrait;
        public PrintPreviewForm.TPreviewForm PreviewForm;
        public Borland.Vcl.TCanvas OudeCanvas;
        internal PrintPreview.TPreviewEvent fOnMakePreview;
        internal PrintPreview.TPrintEvent fOnPrint;
        internal PrintPreview.TPrintingDoneEvent FOnPrintingDone;
        internal Borland.Vcl.TNotifyEvent fOnZoom;
        internal PrintPreview.TClosePreviewEvent fOnClosePreview;
        internal PrintPreview.TCanvasChangeEvent fOnCanvasChange;
        internal PrintPreview.TOpenPreviewEvent fOnOpenPreview;
        
        public partial class TPrintPreviewBoxMeta {
            /// <summary>The metaclass's single instance, made by its class constructor.</summary>
            public static TPrintPreviewBoxMeta __nb055c4bd6442ac9ff63e706c;
        }
        
        /// <summary>The unit's spelling of the metaclass: a.h is TPrintPreviewBoxMeta's instance.</summary>
        public static class a {
            public static TPrintPreviewBoxMeta h {
                get { return TPrintPreviewBoxMeta.__nb055c4bd6442ac9ff63e706c; }
            }
        }
    }
}
