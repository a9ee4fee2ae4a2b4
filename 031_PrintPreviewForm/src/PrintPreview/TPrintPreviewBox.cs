/*
 * Wraps a print preview form as a non-visual component. Execute creates a
 * PrintPreviewForm.TPreviewForm bound to this box and resets its page counters. It may show the
 * print dialog, then calls the form's MaakMetaFile and, in preview mode, either shows the form
 * modally or runs its print button handler; the form is freed on every exit path. NextPage works
 * on the form held in PreviewForm: it files the current metafile as a page and hands back a fresh
 * canvas with the old pen, brush, copy mode and font, or, when printing directly, moves the
 * printer to a new page. Page size and resolution come from the printer unless OnlyShowing is set,
 * in which case fixed values and the orientation from SetOrientationWhileOnlyShowing are used.
 * Events are single-handler slots whose accessors lock on the instance, and the remaining members
 * forward component, persistence and class-info calls to TComponentHelper, TPersistentHelper and
 * TObjectHelper.
 */
namespace PrintPreview {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using System.Reflection;
    
    
    [Borland.Delphi.TUnitName("PrintPreview")]
    public partial class TPrintPreviewBox : System.ComponentModel.Component, Borland.Vcl.__n540d45434920155a96117943, Borland.Vcl.__n55dcf512b8b3d981086a5e3e {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TPrintPreviewBoxMeta : Borland.Delphi.__na21253d601aa31a4612b438b {
            
            /// <summary>
            /// Records TPrintPreviewBox's type handle in FInstanceTypeHandle so this meta object
            /// describes that class and not the base meta type.
            /// </summary>
            public TPrintPreviewBoxMeta() {
                FInstanceTypeHandle = typeof(TPrintPreviewBox).TypeHandle;
            }
            
            /// <summary>
            /// Runs once for the meta type: it stores a shared meta instance in
            /// __nb055c4bd6442ac9ff63e706c, then forces TPrintPreviewBox's class constructor to run
            /// at this point rather than on first use of that type.
            /// </summary>
            static TPrintPreviewBoxMeta() {
                __nb055c4bd6442ac9ff63e706c = new TPrintPreviewBox.TPrintPreviewBoxMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintPreviewBox).TypeHandle);
            }
            
            /// <summary>
            /// Factory through the meta object: builds a new box for the given owner and returns it
            /// typed as object, so registration with the owner happens in the box constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TPrintPreviewBox(AOwner);
                return Result;
            }
            
            /// <summary>
            /// Passes the flag and both IDs unchanged to TComponentHelper.UpdateRegistry, with this
            /// meta object cast to its base meta type.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.InAttribute()] string ClassID, [System.Runtime.InteropServices.InAttribute()] string ProgID) {
                Borland.Vcl.TComponentHelper.UpdateRegistry(((Borland.Delphi.__na21253d601aa31a4612b438b)(this)), Register, ClassID, ProgID);
            }
        }
        
        /// <summary>
        /// Setter behind Clipping; it only stores the flag and triggers no redraw or other work
        /// here.
        /// </summary>
        internal void SetClipping([System.Runtime.InteropServices.InAttribute()] bool Value) {
            this.FClipping = Value;
        }
        
        /// <summary>
        /// Holds one handler at a time: a later call replaces the stored one and passing null
        /// clears it.
        /// </summary>
        internal void SetOnPrintingDone([System.Runtime.InteropServices.InAttribute()] PrintPreview.TPrintingDoneEvent Value) {
            this.FOnPrintingDone = Value;
        }
        
        /// <summary>
        /// The value goes to FPrintWithoutPreview2, which Execute reads to choose between pressing
        /// the form's print button and showing the form modally. FPrintWithoutPreview, which
        /// Execute and NextPage use for the print dialog and direct printer pages, is set to false
        /// by every call.
        /// </summary>
        internal void SetPrintWithoutPreview([System.Runtime.InteropServices.InAttribute()] bool Value) {
            this.FPrintWithoutPreview = false;
            this.FPrintWithoutPreview2 = Value;
        }
        
        /// <summary>
        /// Setter behind OnlyShowing; the flag switches page height, width, resolution and the
        /// canvas's printer handle to fixed values in GeefPrintHoogte, GeefPrintBreedte,
        /// GeefResolutie and NextPage.
        /// </summary>
        internal void SetOnlyShowing([System.Runtime.InteropServices.InAttribute()] bool Value) {
            this.FOnlyShowing = Value;
        }
        
        /// <summary>
        /// Registers with the owner through TComponentHelper.Create before setting defaults: print
        /// dialog on, English language, direct printing and both only-showing flags off, portrait
        /// orientation.
        /// </summary>
        public TPrintPreviewBox(System.ComponentModel.Component AOwner) : 
                base() {
            Borland.Vcl.TComponentHelper.Create(this, AOwner);
            this.fShowPrintDialog = true;
            this.fLanguage = PrintPreview.TTaal.laEnglish;
            this.FPrintWithoutPreview = false;
            this.FOnlyShowing = false;
            this.FOnlyShowingWithPrintButtons = false;
            this.FPortrait = true;
        }
        
        /// <summary>
        /// Runs one preview or print session. A new form is created on every call and freed in the
        /// finally block, while PreviewForm keeps referring to it, so members that read PreviewForm
        /// only have a live form while Execute runs.
        /// </summary>
        public void Execute() {
            PrintPreviewForm.TPreviewForm fFormulier;
            bool fGoed;
            // Starting at true means that, with FPrintWithoutPreview set but fShowPrintDialog off,
            // the run goes on without asking the user.
            fGoed = true;
            this.PreviewForm = new PrintPreviewForm.TPreviewForm(this);
            fFormulier = this.PreviewForm;
            try {
                // The form gets its back reference to this box before anything else, and the
                // counters are reset so that repeated Execute calls start again at page zero.
                fFormulier.SetPreviewBox(this);
                fFormulier.ToonPaginas = 1;
                fFormulier.AantalPaginas = 0;
                fFormulier.HuidigePagina = 0;
                // The print dialog is only offered on the direct-printing path; in preview mode
                // the else branch just keeps fGoed true.
                if (this.FPrintWithoutPreview) {
                    if (this.fShowPrintDialog) {
                        // Masks poPageNums out of the dialog options so no page range is offered;
                        // any other option bits stay as they were.
                        if ((fFormulier.GetPrintDialog().Options & TPrintDialogOptions.poPageNums) 
                                    != 0) {
                            fFormulier.GetPrintDialog().Options = (fFormulier.GetPrintDialog().Options & ~TPrintDialogOptions.poPageNums);
                        }
                        // Cancelling the dialog sets fGoed to false, which ends Execute before
                        // MaakMetaFile; the finally block still frees the form.
                        if (fFormulier.GetPrintDialog().Execute()) {
                            fGoed = true;
                        }
                        else {
                            fGoed = false;
                        }
                    }
                }
                else {
                    fGoed = true;
                }
                if (!fGoed) {
                    return ;
                }
                // Runs on both paths once the dialog step has passed; with FPrintWithoutPreview
                // set, Execute goes straight from here to freeing the form.
                fFormulier.MaakMetaFile();
                if (!this.FPrintWithoutPreview) {
                    // The default caption is taken from the program's file name, with the
                    // extension's length subtracted. For example, "Report.exe" has length 10 and
                    // ".exe" has length 4, so __n96faef23f3f411bd0cf79c45 gets 1 and 6. A null
                    // name or extension counts as length 0.
                    string fNaam = Borland.Vcl.Units.SysUtils.ExtractFileName(Borland.Vcl.Units.Forms.Application.ExeName);
                    string fExtensie = Borland.Vcl.Units.SysUtils.ExtractFileExt(Borland.Vcl.Units.Forms.Application.ExeName);
                    int fNaamLengte = (fNaam != null) ? fNaam.Length : 0;
                    int fExtensieLengte = (fExtensie != null) ? fExtensie.Length : 0;
                    string fTitel;
                    fFormulier.Caption = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(fNaam, 1, (fNaamLengte - fExtensieLengte));
                    fTitel = fFormulier.Caption;
                    // OnOpenPreview gets OudeCanvas and the title by reference, so it can replace
                    // either; the possibly changed title is written back as the caption. Without a
                    // handler the default caption stays.
                    if ((this.fOnOpenPreview != null)) {
                        this.fOnOpenPreview(this, ref this.OudeCanvas, ref fTitel);
                        fFormulier.Caption = fTitel;
                    }
                    // With FPrintWithoutPreview2 set, the print button handler runs with the
                    // button as sender and the form is never shown; otherwise ShowModal blocks
                    // until the user closes the form.
                    if (this.FPrintWithoutPreview2) {
                        fFormulier.PrintButClick(fFormulier.PrintBut);
                    }
                    else {
                        fFormulier.ShowModal();
                    }
                    // Fires after either branch and passes OudeCanvas as OnOpenPreview may have
                    // left it; the handler is read through the locking accessor, while
                    // OnOpenPreview above is read from its field directly.
                    if ((this.get_OnClosePreview() != null)) {
                        this.get_OnClosePreview()(this, this.OudeCanvas);
                    }
                }
            }
            finally {
                // Frees the form on every exit: normal end, the early return after a cancelled
                // dialog, or an exception.
                fFormulier.Free();
            }
        }
        
        /// <summary>
        /// Ends the current page and returns the canvas for the next one. It reads PreviewForm, so
        /// it needs the form that Execute created.
        /// </summary>
        public Borland.Vcl.TCanvas NextPage() {
            Borland.Vcl.TCanvas Result = default(Borland.Vcl.TCanvas);
            Borland.Vcl.TCanvas Oude;
            // Preview path: the page count rises by one and the current metafile is appended to
            // MFList before it is replaced, so MFList holds finished pages in the order they were
            // closed.
            if (!this.FPrintWithoutPreview) {
                this.PreviewForm.AantalPaginas = (this.PreviewForm.AantalPaginas + 1);
                this.PreviewForm.MFList.Add(this.PreviewForm.MetaFileInAanmaak);
                // The new metafile is sized from GeefPrintHoogte and GeefPrintBreedte. In
                // only-showing portrait mode it becomes 6714 high and 4676 wide. Rounding an int
                // through double leaves the value unchanged.
                this.PreviewForm.MetaFileInAanmaak = new Borland.Vcl.TMetafile();
                ((Borland.Vcl.TGraphic)(this.PreviewForm.MetaFileInAanmaak)).Height = ((int)(Math.Round(((double)(this.GeefPrintHoogte())))));
                ((Borland.Vcl.TGraphic)(this.PreviewForm.MetaFileInAanmaak)).Width = ((int)(Math.Round(((double)(this.GeefPrintBreedte())))));
                // Only-showing mode passes IntPtr.Zero instead of the printer handle, so no
                // printer is touched. Both cases take the resolution from GeefResolutie, which in
                // this mode also sets the form's margins to 20.
                if (this.OnlyShowing) {
                    Oude = new PrintPreviewForm.TMetaFileCanvasModified(this.PreviewForm.MetaFileInAanmaak, System.IntPtr.Zero, this.GeefResolutie());
                }
                else {
                    Oude = new PrintPreviewForm.TMetaFileCanvasModified(this.PreviewForm.MetaFileInAanmaak, Borland.Vcl.Units.Printers.Printer().Handle, this.GeefResolutie());
                }
                // Drawing settings are copied from the previous canvas before it is freed, because
                // they cannot be read after Free; a caller's pen, brush, copy mode and font carry
                // over to the new page.
                Oude.Pen.Assign(this.PreviewForm.CanvasInAanmaak.Pen);
                Oude.Brush.Assign(this.PreviewForm.CanvasInAanmaak.Brush);
                Oude.CopyMode = this.PreviewForm.CanvasInAanmaak.CopyMode;
                Oude.Font.Assign(this.PreviewForm.CanvasInAanmaak.Font);
                this.PreviewForm.CanvasInAanmaak.Free();
                // The handler sees the new canvas before it becomes CanvasInAanmaak and the return
                // value; the field is read directly, without the locking accessor.
                if ((this.fOnCanvasChange != null)) {
                    this.fOnCanvasChange(this, Oude);
                }
                this.PreviewForm.CanvasInAanmaak = Oude;
                Result = Oude;
            }
            else {
                // Direct-printing path: no metafile is made and AantalPaginas is unchanged; the
                // printer starts a new page and its own canvas is returned.
                Borland.Vcl.Units.Printers.Printer().NewPage();
                Result = Borland.Vcl.Units.Printers.Printer().Canvas;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the counter that Execute resets to zero and NextPage raises by one per preview
        /// page; it reads PreviewForm, so it needs a form created by Execute.
        /// </summary>
        public int GetNumberOfPages() {
            int Result = default(int);
            Result = this.PreviewForm.AantalPaginas;
            return Result;
        }
        
        /// <summary>
        /// Only stores the orientation; it takes effect the next time GeefPrintHoogte or
        /// GeefPrintBreedte runs with OnlyShowing set, and printer-based sizes ignore it.
        /// </summary>
        public void SetOrientationWhileOnlyShowing(bool Portrait) {
            this.FPortrait = Portrait;
        }
        
        /// <summary>
        /// Page height. In only-showing mode it is fixed by orientation: portrait gives 6714 and
        /// landscape gives 4676. Otherwise it is the printer's PageHeight, with 6714 used if that
        /// query throws.
        /// </summary>
        public int GeefPrintHoogte() {
            int Result = default(int);
            if (this.FOnlyShowing) {
                if (this.FPortrait) {
                    Result = 6714;
                }
                else {
                    Result = 4676;
                }
            }
            else {
                try {
                    Result = Borland.Vcl.Units.Printers.Printer().PageHeight;
                }
                catch (System.Exception E) {
                    // The caught exception is held in __n27183e02080b4dd4d85181a9 only while the
                    // fallback is set, then cleared, so it is not kept after the handler.
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                    Result = 6714;
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Page width, the mirror of GeefPrintHoogte: portrait gives 4676 and landscape 6714 in
        /// only-showing mode, and 4676 is used if the printer query throws. The only-showing page
        /// therefore keeps one size with its sides swapped.
        /// </summary>
        public int GeefPrintBreedte() {
            int Result = default(int);
            if (this.FOnlyShowing) {
                if (!this.FPortrait) {
                    Result = 6714;
                }
                else {
                    Result = 4676;
                }
            }
            else {
                try {
                    Result = Borland.Vcl.Units.Printers.Printer().PageWidth;
                }
                catch (System.Exception E) {
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                    Result = 4676;
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// In only-showing mode it returns 600 and, as a side effect, sets the form's horizontal
        /// and vertical margins to 20, so PreviewForm must be live. Otherwise it asks the form for
        /// the printer resolution. NextPage calls it for each new canvas.
        /// </summary>
        public int GeefResolutie() {
            int Result = default(int);
            if (this.FOnlyShowing) {
                Result = 600;
                this.PreviewForm.MargeHorz = 20;
                this.PreviewForm.MargeVert = 20;
            }
            else {
                Result = this.PreviewForm.GeefPrinterResolutie();
            }
            return Result;
        }
        
        /// <summary>
        /// Asks the printer for its current device mode, copies the memory at the returned
        /// DeviceMode pointer into a _devicemode structure with Marshal.PtrToStructure, and returns
        /// that structure's dmPaperLength. It is static and reads no state of the box.
        /// </summary>
        private static int GetPaperLength() {
            int Result = default(int);
            string Device = null;
            string Driver = null;
            string Port = null;
            System.IntPtr DeviceMode = System.IntPtr.Zero;
            Borland.Vcl.Units.Printers.Printer().GetPrinter(ref Device, ref Driver, ref Port, ref DeviceMode);
            Result = ((Borland.Vcl._devicemode)(System.Runtime.InteropServices.Marshal.PtrToStructure(DeviceMode, typeof(Borland.Vcl._devicemode)))).dmPaperLength;
            return Result;
        }
        
        /// <summary>
        /// Read by Execute only when FPrintWithoutPreview is set; the constructor starts it at
        /// true.
        /// </summary>
        [DefaultValueAttribute(((short)(-1)))]
        [BrowsableAttribute(true)]
        public bool ShowPrintDialog {
            get {
                bool Result = default(bool);
                Result = this.fShowPrintDialog;
                return Result;
            }
            set {
                this.fShowPrintDialog = value;
            }
        }
        
        /// <summary>
        /// Plain stored value; the constructor starts it at laEnglish.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(0)))]
        public PrintPreview.TTaal Language {
            get {
                PrintPreview.TTaal Result = default(PrintPreview.TTaal);
                Result = this.fLanguage;
                return Result;
            }
            set {
                this.fLanguage = value;
            }
        }
        
        /// <summary>
        /// Reads FClipping directly; writes go through SetClipping.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool Clipping {
            get {
                bool Result = default(bool);
                Result = this.FClipping;
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetClipping(value);
            }
        }
        
        /// <summary>
        /// Reads FPrintWithoutPreview, while writes go through SetPrintWithoutPreview, which stores
        /// the value in FPrintWithoutPreview2 and resets FPrintWithoutPreview.
        /// </summary>
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public bool PrintWithoutPreview {
            get {
                bool Result = default(bool);
                Result = this.FPrintWithoutPreview;
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetPrintWithoutPreview(value);
            }
        }
        
        /// <summary>
        /// Switches page size, resolution and the reference device between fixed values and the
        /// printer; writes go through SetOnlyShowing.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(0)))]
        public bool OnlyShowing {
            get {
                bool Result = default(bool);
                Result = this.FOnlyShowing;
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetOnlyShowing(value);
            }
        }
        
        /// <summary>
        /// Plain stored flag that the constructor starts at false.
        /// </summary>
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public bool OnlyShowingWithPrintButtons {
            get {
                bool Result = default(bool);
                Result = this.FOnlyShowingWithPrintButtons;
                return Result;
            }
            set {
                this.FOnlyShowingWithPrintButtons = value;
            }
        }
        
        /// <summary>
        /// Synchronized instance methods lock on the box itself, so this getter and setter and the
        /// event's add and remove share one lock; add and remove call them while already holding
        /// it, which the monitor allows as re-entry.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TPreviewEvent get_OnMakePreview() {
            PrintPreview.TPreviewEvent Result = default(PrintPreview.TPreviewEvent);
            Result = this.fOnMakePreview;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMakePreview(PrintPreview.TPreviewEvent Value) {
            this.fOnMakePreview = Value;
        }
        
        /// <summary>
        /// Adding a handler replaces the stored one instead of combining them, so only the last
        /// handler added is called; removing it clears the stored one when it is that handler. The
        /// same holds for every event below.
        /// </summary>
        public event PrintPreview.TPreviewEvent OnMakePreview {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnMakePreview(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnMakePreview() == value) this.set_OnMakePreview(null);
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TPrintEvent get_OnPrint() {
            PrintPreview.TPrintEvent Result = default(PrintPreview.TPrintEvent);
            Result = this.fOnPrint;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnPrint(PrintPreview.TPrintEvent Value) {
            this.fOnPrint = Value;
        }
        
        public event PrintPreview.TPrintEvent OnPrint {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnPrint(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnPrint() == value) this.set_OnPrint(null);
            }
        }
        
        /// <summary>
        /// Reads FOnPrintingDone, the one event field whose setter goes through a separate Set
        /// method rather than writing the field itself.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TPrintingDoneEvent get_OnPrintingDone() {
            PrintPreview.TPrintingDoneEvent Result = default(PrintPreview.TPrintingDoneEvent);
            Result = this.FOnPrintingDone;
            return Result;
        }
        
        /// <summary>
        /// Routes through SetOnPrintingDone, which does the same single store that the other event
        /// setters do inline.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnPrintingDone([System.Runtime.InteropServices.InAttribute()] PrintPreview.TPrintingDoneEvent Value) {
            this.SetOnPrintingDone(Value);
        }
        
        public event PrintPreview.TPrintingDoneEvent OnPrintingDone {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnPrintingDone(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnPrintingDone() == value) this.set_OnPrintingDone(null);
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnZoom() {
            Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
            Result = this.fOnZoom;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnZoom(Borland.Vcl.TNotifyEvent Value) {
            this.fOnZoom = Value;
        }
        
        public event Borland.Vcl.TNotifyEvent OnZoom {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnZoom(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnZoom() == value) this.set_OnZoom(null);
            }
        }
        
        /// <summary>
        /// Execute reads this slot through the getter after the form has closed or the print button
        /// handler has run.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TClosePreviewEvent get_OnClosePreview() {
            PrintPreview.TClosePreviewEvent Result = default(PrintPreview.TClosePreviewEvent);
            Result = this.fOnClosePreview;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnClosePreview(PrintPreview.TClosePreviewEvent Value) {
            this.fOnClosePreview = Value;
        }
        
        public event PrintPreview.TClosePreviewEvent OnClosePreview {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnClosePreview(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnClosePreview() == value) this.set_OnClosePreview(null);
            }
        }
        
        /// <summary>
        /// NextPage reads this slot's field directly each time it builds a new preview canvas.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TCanvasChangeEvent get_OnCanvasChange() {
            PrintPreview.TCanvasChangeEvent Result = default(PrintPreview.TCanvasChangeEvent);
            Result = this.fOnCanvasChange;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnCanvasChange(PrintPreview.TCanvasChangeEvent Value) {
            this.fOnCanvasChange = Value;
        }
        
        public event PrintPreview.TCanvasChangeEvent OnCanvasChange {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnCanvasChange(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnCanvasChange() == value) this.set_OnCanvasChange(null);
            }
        }
        
        /// <summary>
        /// Execute reads this slot's field directly just before the form is shown or printed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public PrintPreview.TOpenPreviewEvent get_OnOpenPreview() {
            PrintPreview.TOpenPreviewEvent Result = default(PrintPreview.TOpenPreviewEvent);
            Result = this.fOnOpenPreview;
            return Result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnOpenPreview(PrintPreview.TOpenPreviewEvent Value) {
            this.fOnOpenPreview = Value;
        }
        
        public event PrintPreview.TOpenPreviewEvent OnOpenPreview {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnOpenPreview(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnOpenPreview() == value) this.set_OnOpenPreview(null);
            }
        }
        
        /// <summary>
        /// Name is kept by TComponentHelper, not in a field of this class; this cast hands the box
        /// over as a plain Component.
        /// </summary>
        [return: TComponentName()]
        protected internal string GetName() {
            string Result = default(string);
            Result = Borland.Vcl.TComponentHelper.GetName(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        [return: TComponentName()]
        [System.Runtime.CompilerServices.SpecialName()]
        public string get_Name() {
            string Result = default(string);
            Result = this.GetName();
            return Result;
        }
        
        /// <summary>
        /// Virtual so a subclass can step in on renaming; the explicit interface member below
        /// forwards here, so calls made through __n540d45434920155a96117943 also reach an override.
        /// </summary>
        protected internal virtual void SetName([System.Runtime.InteropServices.InAttribute()] [TComponentName()] string NewName) {
            Borland.Vcl.TComponentHelper.SetName(((System.ComponentModel.Component)(this)), NewName);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.SetName(string NewName) {
            this.SetName(NewName);
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Name([System.Runtime.InteropServices.InAttribute()] [TComponentName()] string NewName) {
            this.SetName(NewName);
        }
        
        /// <summary>
        /// Returns TComponentHelper's answer for this component.
        /// </summary>
        public bool stored_Name() {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.stored_Name(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        /// <summary>
        /// Like Name, the Tag value is held by TComponentHelper for this component rather than in a
        /// field here.
        /// </summary>
        [return: Borland.Vcl.Variant()]
        protected internal object GetTag() {
            object Result = default(object);
            Result = Borland.Vcl.TComponentHelper.GetTag(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        [Borland.Vcl.Variant()]
        [BrowsableAttribute(true)]
        public object Tag {
            [return: Borland.Vcl.Variant()]
            get {
                object Result = default(object);
                Result = this.GetTag();
                return Result;
            }
            [param: Borland.Vcl.Variant()]
            set {
                this.SetTag(value);
            }
        }
        
        protected internal void SetTag([Borland.Vcl.Variant()] object Value) {
            Borland.Vcl.TComponentHelper.SetTag(((System.ComponentModel.Component)(this)), Value);
        }
        
        /// <summary>
        /// Forwards to TComponentHelper; unlike SetName it is not virtual and has no interface
        /// member.
        /// </summary>
        protected internal void ChangeName([System.Runtime.InteropServices.InAttribute()] [TComponentName()] string NewName) {
            Borland.Vcl.TComponentHelper.ChangeName(((System.ComponentModel.Component)(this)), NewName);
        }
        
        /// <summary>
        /// Streaming hook; the explicit member for __n55dcf512b8b3d981086a5e3e forwards here, so
        /// overrides are used when the interface calls it.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) {
            Borland.Vcl.TComponentHelper.DefineProperties(((System.ComponentModel.Component)(this)), Filer);
        }
        
        void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.DefineProperties(Borland.Vcl.TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        /// <summary>
        /// Each virtual hook from here on pairs with an explicit interface member that forwards to
        /// it; the hook itself hands this box, cast to Component, to the matching TComponentHelper
        /// method.
        /// </summary>
        protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            Borland.Vcl.TComponentHelper.GetChildren(((System.ComponentModel.Component)(this)), Proc, Root);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }
        
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = Borland.Vcl.TComponentHelper.GetChildOwner(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        System.ComponentModel.Component Borland.Vcl.__n540d45434920155a96117943.GetChildOwner() {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = this.GetChildOwner();
            return Result;
        }
        
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = Borland.Vcl.TComponentHelper.GetChildParent(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        System.ComponentModel.Component Borland.Vcl.__n540d45434920155a96117943.GetChildParent() {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = this.GetChildParent();
            return Result;
        }
        
        /// <summary>
        /// Returns the owner typed as MarshalByRefObject, matching what the explicit member of
        /// __n55dcf512b8b3d981086a5e3e must return.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            System.MarshalByRefObject Result = default(System.MarshalByRefObject);
            Result = Borland.Vcl.TComponentHelper.GetOwner(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        System.MarshalByRefObject Borland.Vcl.__n55dcf512b8b3d981086a5e3e.GetOwner() {
            System.MarshalByRefObject Result = default(System.MarshalByRefObject);
            Result = this.GetOwner();
            return Result;
        }
        
        /// <summary>
        /// Not virtual and not part of either interface; it only forwards to TComponentHelper.
        /// </summary>
        protected internal Borland.Vcl.TComponentSite GetSiteObject() {
            Borland.Vcl.TComponentSite Result = default(Borland.Vcl.TComponentSite);
            Result = Borland.Vcl.TComponentHelper.GetSiteObject(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        /// <summary>
        /// Has the (object, EventArgs) shape of System.EventHandler and passes both arguments
        /// through with this box.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            Borland.Vcl.TComponentHelper.HandleDisposed(((System.ComponentModel.Component)(this)), Sender, Args);
        }
        
        /// <summary>
        /// Forwards to TComponentHelper; the interface member below routes to this virtual so
        /// subclass overrides run.
        /// </summary>
        protected internal virtual void Loaded() {
            Borland.Vcl.TComponentHelper.Loaded(((System.ComponentModel.Component)(this)));
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.Loaded() {
            this.Loaded();
        }
        
        /// <summary>
        /// Passes the other component and the operation unchanged to TComponentHelper.Notification.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            Borland.Vcl.TComponentHelper.Notification(((System.ComponentModel.Component)(this)), AComponent, Operation);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            Borland.Vcl.TComponentHelper.PaletteCreated(((System.ComponentModel.Component)(this)));
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.PaletteCreated() {
            this.PaletteCreated();
        }
        
        /// <summary>
        /// Reading stream state goes through the virtual hook; WriteState further down is its
        /// counterpart for writing.
        /// </summary>
        protected internal virtual void ReadState(Borland.Vcl.TReader Reader) {
            Borland.Vcl.TComponentHelper.ReadState(((System.ComponentModel.Component)(this)), Reader);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.ReadState(Borland.Vcl.TReader Reader) {
            this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            Borland.Vcl.TComponentHelper.SetAncestor(((System.ComponentModel.Component)(this)), Value);
        }
        
        /// <summary>
        /// SetChildren is declared with a default of true through DefaultParameterValueAttribute
        /// for callers that honour it.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren) {
            Borland.Vcl.TComponentHelper.SetDesigning(((System.ComponentModel.Component)(this)), Value, SetChildren);
        }
        
        protected internal void SetInline(bool Value) {
            Borland.Vcl.TComponentHelper.SetInline(((System.ComponentModel.Component)(this)), Value);
        }
        
        protected internal void SetDesignInstance(bool Value) {
            Borland.Vcl.TComponentHelper.SetDesignInstance(((System.ComponentModel.Component)(this)), Value);
        }
        
        /// <summary>
        /// Child and Order go unchanged to TComponentHelper.SetChildOrder.
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            Borland.Vcl.TComponentHelper.SetChildOrder(((System.ComponentModel.Component)(this)), Child, Order);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating() {
            Borland.Vcl.TComponentHelper.Updating(((System.ComponentModel.Component)(this)));
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.Updating() {
            this.Updating();
        }
        
        protected internal virtual void Updated() {
            Borland.Vcl.TComponentHelper.Updated(((System.ComponentModel.Component)(this)));
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.Updated() {
            this.Updated();
        }
        
        /// <summary>
        /// Both names are passed through as given; any rejection of the rename comes from
        /// TComponentHelper.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.InAttribute()] string CurName, [System.Runtime.InteropServices.InAttribute()] string NewName) {
            Borland.Vcl.TComponentHelper.ValidateRename(((System.ComponentModel.Component)(this)), AComponent, CurName, NewName);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.ValidateContainer(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.ValidateInsert(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(Borland.Vcl.TWriter Writer) {
            Borland.Vcl.TComponentHelper.WriteState(((System.ComponentModel.Component)(this)), Writer);
        }
        
        void Borland.Vcl.__n540d45434920155a96117943.WriteState(Borland.Vcl.TWriter Writer) {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// Public lifetime helpers; both forward this box as a Component to TComponentHelper.
        /// </summary>
        public void DestroyComponents() {
            Borland.Vcl.TComponentHelper.DestroyComponents(((System.ComponentModel.Component)(this)));
        }
        
        public void Destroying() {
            Borland.Vcl.TComponentHelper.Destroying(((System.ComponentModel.Component)(this)));
        }
        
        /// <summary>
        /// Returns whatever TComponentHelper.ExecuteAction reports for this component and action.
        /// </summary>
        public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action) {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.ExecuteAction(((System.ComponentModel.Component)(this)), Action);
            return Result;
        }
        
        /// <summary>
        /// Lookup by name is done by TComponentHelper among this component's owned components.
        /// </summary>
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.InAttribute()] string AName) {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = Borland.Vcl.TComponentHelper.FindComponent(((System.ComponentModel.Component)(this)), AName);
            return Result;
        }
        
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.FreeNotification(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.RemoveFreeNotification(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        /// <summary>
        /// Returns the enumerator that TComponentHelper builds for this component.
        /// </summary>
        public Borland.Vcl.TComponentEnumerator GetEnumerator() {
            Borland.Vcl.TComponentEnumerator Result = default(Borland.Vcl.TComponentEnumerator);
            Result = Borland.Vcl.TComponentHelper.GetEnumerator(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        public virtual System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component Result = default(System.ComponentModel.Component);
            Result = Borland.Vcl.TComponentHelper.GetParentComponent(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        public virtual string GetNamePath() {
            string Result = default(string);
            Result = Borland.Vcl.TComponentHelper.GetNamePath(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        public virtual bool HasParent() {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.HasParent(((System.ComponentModel.Component)(this)));
            return Result;
        }
        
        /// <summary>
        /// Adding and removing owned components both go through TComponentHelper, which keeps the
        /// ownership list.
        /// </summary>
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.InsertComponent(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            Borland.Vcl.TComponentHelper.RemoveComponent(((System.ComponentModel.Component)(this)), AComponent);
        }
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            Borland.Vcl.TComponentHelper.SetParentComponent(((System.ComponentModel.Component)(this)), Value);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            Borland.Vcl.TComponentHelper.SetSubComponent(((System.ComponentModel.Component)(this)), IsSubComponent);
        }
        
        public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.UpdateAction(((System.ComponentModel.Component)(this)), Action);
            return Result;
        }
        
        /// <summary>
        /// Both interface checks pass the object marked IInterface straight to TComponentHelper.
        /// </summary>
        public bool IsImplementorOf([System.Runtime.InteropServices.InAttribute()] [IInterface()] object I) {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.IsImplementorOf(((System.ComponentModel.Component)(this)), I);
            return Result;
        }
        
        public bool ReferenceInterface([System.Runtime.InteropServices.InAttribute()] [IInterface()] object I, Borland.Vcl.TOperation Operation) {
            bool Result = default(bool);
            Result = Borland.Vcl.TComponentHelper.ReferenceInterface(((System.ComponentModel.Component)(this)), I, Operation);
            return Result;
        }
        
        /// <summary>
        /// Static helpers that work on any component passed in, not on this box.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.InAttribute()] string NewName) {
            Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Copying between persistent objects goes through TPersistentHelper; the explicit member
        /// below routes the interface call to this virtual.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Borland.Vcl.TPersistentHelper.AssignTo(((System.MarshalByRefObject)(this)), Dest);
        }
        
        void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(System.MarshalByRefObject Source) {
            Borland.Vcl.TPersistentHelper.Assign(((System.MarshalByRefObject)(this)), Source);
        }
        
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            Borland.Vcl.IDesignerNotify Result = default(Borland.Vcl.IDesignerNotify);
            Result = Borland.Vcl.TPersistentHelper.GetRootDesigner(((System.MarshalByRefObject)(this)));
            return Result;
        }
        
        /// <summary>
        /// Releases the box through TObjectHelper.Free; Execute calls Free on its form in the same
        /// way.
        /// </summary>
        public void Free() {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Returns the class reference through TObjectHelper, typed as the base meta type.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() {
            Borland.Delphi.__na21253d601aa31a4612b438b Result = default(Borland.Delphi.__na21253d601aa31a4612b438b);
            Result = Borland.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// Class-level queries take the meta object as Self and cast it to the base meta type
        /// before passing it to TObjectHelper.
        /// </summary>
        [TMethodAttribute(((uint)(0x4)))]
        public static string ClassName(TPrintPreviewBox.TPrintPreviewBoxMeta Self) {
            string Result = default(string);
            Result = Borland.Delphi.TObjectHelper.ClassName(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return Result;
        }
        
        [TMethodAttribute(((uint)(0x4)))]
        public static bool ClassNameIs(TPrintPreviewBox.TPrintPreviewBoxMeta Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            bool Result = default(bool);
            Result = Borland.Delphi.TObjectHelper.ClassNameIs(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)), Name);
            return Result;
        }
        
        [TMethodAttribute(((uint)(0x4)))]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TPrintPreviewBox.TPrintPreviewBoxMeta Self) {
            Borland.Delphi.__na21253d601aa31a4612b438b Result = default(Borland.Delphi.__na21253d601aa31a4612b438b);
            Result = Borland.Delphi.TObjectHelper.ClassParent(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return Result;
        }
        
        [TMethodAttribute(((uint)(0x4)))]
        public static System.Type ClassInfo(TPrintPreviewBox.TPrintPreviewBoxMeta Self) {
            System.Type Result = default(System.Type);
            Result = Borland.Delphi.TObjectHelper.ClassInfo(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)));
            return Result;
        }
        
        /// <summary>
        /// Compares the class described by Self with AClass through TObjectHelper.
        /// </summary>
        [TMethodAttribute(((uint)(0x4)))]
        public static bool InheritsFrom(TPrintPreviewBox.TPrintPreviewBoxMeta Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
            bool Result = default(bool);
            Result = Borland.Delphi.TObjectHelper.InheritsFrom(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)), AClass);
            return Result;
        }
        
        /// <summary>
        /// Name-based method lookup, and the reverse mapping in MethodName, both use reflection
        /// MemberInfo values supplied by TObjectHelper.
        /// </summary>
        [TMethodAttribute(((uint)(0x4)))]
        public static System.Reflection.MemberInfo MethodAddress(TPrintPreviewBox.TPrintPreviewBoxMeta Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            System.Reflection.MemberInfo Result = default(System.Reflection.MemberInfo);
            Result = Borland.Delphi.TObjectHelper.MethodAddress(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)), AName);
            return Result;
        }
        
        [TMethodAttribute(((uint)(0x4)))]
        public static string MethodName(TPrintPreviewBox.TPrintPreviewBoxMeta Self, System.Reflection.MemberInfo ACode) {
            string Result = default(string);
            Result = Borland.Delphi.TObjectHelper.MethodName(((Borland.Delphi.__na21253d601aa31a4612b438b)(Self)), ACode);
            return Result;
        }
        
        /// <summary>
        /// Instance-level lookup of a field by name, done by TObjectHelper on this box.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            object Result = default(object);
            Result = Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        /// <summary>
        /// Message is passed by reference, so the dispatched handler can replace it.
        /// </summary>
        public void Dispatch(ref object Message) {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Whenever this type's class constructor runs, including when the meta class forces it,
        /// the class constructor of PrintPreview.Units.PrintPreview is run first.
        /// </summary>
        static TPrintPreviewBox() {
            RuntimeHelpers.RunClassConstructor(typeof(PrintPreview.Units.PrintPreview).TypeHandle);
        }
    }
}
