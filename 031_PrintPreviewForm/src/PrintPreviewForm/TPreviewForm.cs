/*
 * Shows the pages produced by a TPrintPreviewBox as a print preview, with paging, zoom, panning
 * and printing. SetPreviewBox must supply that box before the form activates or paints, because
 * most handlers read page size, resolution, flags and event handlers from it. MaakMetaFile records
 * one page into a new metafile through the box's OnMakePreview handler and appends it to MFList,
 * and VerwijderPaginas empties that list. BerekenBladRect places one or two page rectangles in
 * BladRect, the zoom and pan handlers move and scale those rectangles, and FormPaint draws the
 * listed metafiles into them through an off-screen bitmap. PrintButClick records the pages again
 * against the printer and sends the chosen range to it.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Math = System.Math;
using System;
using System.ComponentModel;
using PrintPreview;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Dialogs;
using static Borland.Vcl.Units.Printers;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Types;


namespace PrintPreviewForm
{
    [TUnitName("PrintPreviewForm")]
    public partial class TPreviewForm : TForm
    {
        public TPanel Panel1;
        public TSpeedButton PrintBut;
        public TSpeedButton PrintSetupBut;
        /// <summary>
        /// Ends the modal preview through SluitButClick; FormActivate sets its caption from column
        /// 0 of TaalStrings, and it is the only button whose caption, not just its hint, is
        /// localized.
        /// </summary>
        public TSpeedButton SluitBut;
        public TSpeedButton ZoomInBut;
        public TSpeedButton ZoomUitBut;
        public TSpeedButton VorigBut;
        public TSpeedButton VolgendBut;
        public TSpeedButton OnePageBut;
        public TSpeedButton TwoPageBut;
        public TStatusBar StatusBar1;
        public TPrintDialog PrintDialog1;
        public TPrinterSetupDialog PrinterSetupDialog1;
        public TSpeedButton EersteBut;
        public TSpeedButton LaatsteBut;
        /// <summary>
        /// Holds the one-based number of the current page; CheckNavButtons writes it and
        /// Edit1Change jumps to a typed number.
        /// </summary>
        public TEdit Edit1;
        /// <summary>
        /// Shows "/ " followed by the page count, set by CheckNavButtons.
        /// </summary>
        public TLabel Label1;
        /// <summary>
        /// Page count; MaakMetaFile raises it before the new metafile is appended, so while
        /// OnMakePreview runs it already counts the page being made, and VerwijderPaginas resets it
        /// to 0.
        /// </summary>
        internal int FAantalPaginas;
        /// <summary>
        /// Zero-based index of the first page shown; in two-page mode the right slot shows page
        /// HuidigePagina + 1.
        /// </summary>
        public int HuidigePagina;
        /// <summary>
        /// Metafile of the page being recorded; MaakMetaFile appends it to MFList once the handler
        /// has finished.
        /// </summary>
        public TMetafile MetaFileInAanmaak;
        /// <summary>
        /// Canvas that OnMakePreview draws on for the current page; MaakMetaFile frees it before
        /// returning, so it is only usable while the handler runs.
        /// </summary>
        public TCanvas CanvasInAanmaak;
        /// <summary>
        /// One TMetafile per page in page order; FormPaint and PrintButClick index it with a
        /// one-based page number minus one.
        /// </summary>
        public TList MFList;
        /// <summary>
        /// Rubber-band rectangle in client coordinates during a zoom; FormMouseUp normalizes it and
        /// reshapes it to the client aspect ratio.
        /// </summary>
        public TRect ZoomRect;
        /// <summary>
        /// Set by the zoom-in button and cleared on the next mouse release; while set, a mouse
        /// press starts a rubber band instead of a pan.
        /// </summary>
        public bool ZoomIn;
        /// <summary>
        /// True while a zoom is active; it enables panning by mouse drag and arrow keys, and every
        /// layout reset clears it.
        /// </summary>
        public bool Gezoomd;
        /// <summary>
        /// True while the form holds the mouse capture for the rubber band; FormMouseMove draws the
        /// band only while it is set.
        /// </summary>
        public bool Capture;
        /// <summary>
        /// True between mouse down and mouse up while panning a zoomed view; FormPaint leaves the
        /// screen cursor alone while it is set.
        /// </summary>
        public bool Drag;
        /// <summary>
        /// Number of page slots: FormPaint draws that many, while BerekenBladRect treats any value
        /// other than 1 as the two-page layout.
        /// </summary>
        public int ToonPaginas;
        /// <summary>
        /// Zoom scale relative to the fitted layout, 1 when unzoomed; it also scales the shadow
        /// offset, the sheet margins and the gap between the two slots.
        /// </summary>
        public double Factor;
        /// <summary>
        /// Last mouse position used for panning; each pan step moves the pages by the distance from
        /// here to EndPt.
        /// </summary>
        public TPoint StartPt;
        /// <summary>
        /// Latest mouse point, shared by the rubber band as its moving corner and by panning.
        /// </summary>
        public TPoint EndPt;
        /// <summary>
        /// Half of each margin, times Factor, pads every side of the white sheet drawn around a
        /// page in FormPaint; GeefPrinterResolutie sets both to 10.
        /// </summary>
        public int MargeHorz;
        public int MargeVert;
        /// <summary>
        /// The TPrintPreviewBox supplying page size, resolution, options and events; SetPreviewBox
        /// stores it and each method casts it back with as.
        /// </summary>
        public Component FActualPreviewBox;
        /// <summary>
        /// Localized UI texts indexed as [language ordinal, text slot]: FormCreate fills five
        /// languages with thirteen slots each, and lookups use the box's Language ordinal as the
        /// row.
        /// </summary>
        internal string[,] TaalStrings = new string[5, 13];
        /// <summary>
        /// Client-area rectangles of the left and right page slots; the zoom and pan code
        /// recomputes BladRect[1] from BladRect[0], level with it and shifted right by Factor times
        /// half the client width.
        /// </summary>
        public TRect[] BladRect = new TRect[2];

        public TPreviewForm(Component AOwner)
            : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TPreviewForm(Component AOwner, int Dummy = 0)
            : base(AOwner, Dummy)
        {
        }

        /// <summary>
        /// CreateNew as the metaclass calls it, with the creation mode: a form without its layout.
        /// </summary>
        public TPreviewForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode)
            : this(AOwner, Dummy)
        {
        }

        /// <summary>
        /// Handles both page-count buttons: OnePageBut selects one page and any other sender
        /// selects two.
        /// </summary>
        public void OnePageButClick(object Sender)
        {
            if (Sender == (object)OnePageBut)
            {
                ToonPaginas = 1;
            }
            else
            {
                ToonPaginas = 2;
            }
            // A new layout discards any zoom: BladRect is refitted, Factor returns to 1 and the
            // zoom buttons go back to their unzoomed states.
            BerekenBladRect();
            Factor = 1;
            Gezoomd = false;
            ZoomInBut.Enabled = true;
            ZoomUitBut.Enabled = false;
            Cursor = (TCursor)(-2);
            Repaint();
            CheckNavButtons();
        }

        public void VolgendButClick(object Sender)
        {
            // Steps one page forward and stops at the last; in two-page mode the pair shown is
            // HuidigePagina and HuidigePagina + 1, so the view advances one page at a time, not by
            // pairs.
            if (this.HuidigePagina < this.AantalPaginas - 1)
            {
                HuidigePagina++;
                this.Repaint();
                CheckNavButtons();
            }
        }

        public void VorigButClick(object Sender)
        {
            // Stops at the first page, with no wrap-around.
            if (HuidigePagina > 0)
            {
                HuidigePagina--;
                this.Repaint();
                this.CheckNavButtons();
            }
        }

        public void FormActivate(object Sender)
        {
            // The box is read without a null check, so SetPreviewBox must have been called before
            // the form is shown.
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;
            StatusBar1.Panels.get_Items(0).Text = IntToStr(this.HuidigePagina + 1) + '/' + IntToStr(this.AantalPaginas);
            // The row is the box's Language ordinal (the + 1 - 1 cancels out), and an ordinal
            // outside 0..4 indexes past TaalStrings and throws; column 0 is the close caption,
            // columns 2 to 12 are hints, and column 1 is the printing status used by
            // PrintButClick.
            SluitBut.Caption = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 0];
            SluitBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 10];
            PrintBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 2];
            PrintSetupBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 3];
            ZoomInBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 4];
            ZoomUitBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 5];
            VorigBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 6];
            VolgendBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 7];
            OnePageBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 8];
            TwoPageBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 9];
            EersteBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 11];
            LaatsteBut.Hint = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 12];
            // Printing is offered unless the box is display-only without its print-buttons option;
            // for example OnlyShowing true with OnlyShowingWithPrintButtons false disables both
            // print buttons.
            PrintBut.Enabled = (ActualBox.OnlyShowing && !ActualBox.OnlyShowingWithPrintButtons) ? false : true;
            PrintSetupBut.Enabled = (ActualBox.OnlyShowing && !ActualBox.OnlyShowingWithPrintButtons) ? false : true;
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            int X = 0;
            int Y = 0;

            int BladLengte;
            // Holding Shift gives fine steps of 3 pixels; otherwise each arrow press moves 50
            // pixels.
            if (((int)Shift & 1) != 0)  // ssShift
            {
                BladLengte = 3;
            }
            else
            {
                BladLengte = 50;
            }
            // X and Y give the direction the page moves: Up moves it down by BladLengte and Right
            // moves it left, so the view scrolls toward the key. Any other key leaves both at 0.
            switch (Key)
            {
                case Windows.VK_UP:
                    X = 0;
                    Y = BladLengte;
                    break;

                case Windows.VK_DOWN:
                    X = 0;
                    Y = -BladLengte;
                    break;

                case Windows.VK_RIGHT:
                    X = -BladLengte;
                    Y = 0;
                    break;

                case Windows.VK_LEFT:
                    X = BladLengte;
                    Y = 0;
                    break;
            }
            // Arrow keys pan only a zoomed view; an unzoomed layout stays fitted.
            if (Gezoomd == true)
            {
                switch (Key)
                {
                    case Windows.VK_LEFT:
                    case Windows.VK_UP:
                    case Windows.VK_RIGHT:
                    case Windows.VK_DOWN:
                       // Cursor 50 is the hand cursor registered in FormCreate.
                       Cursor =   (TCursor)50;  // cHand (= hand cursor in Windows..)
                       BladRect[0].Top = BladRect[0].Top + Y;
                       BladRect[0].Bottom = BladRect[0].Bottom + Y;
                       BladRect[0].Left = BladRect[0].Left + X;
                       BladRect[0].Right = BladRect[0].Right + X;
                       BladRect[1].Top = BladRect[0].Top;
                       BladRect[1].Bottom = BladRect[0].Bottom;
                       // ClientWidth / 2 is an integer division done before the multiply; for
                       // example width 801 and Factor 2 give an offset of round(2 * 400) = 800.
                       BladRect[1].Left = BladRect[0].Left + System.Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));
                       BladRect[1].Right = BladRect[0].Right + System.Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));
                       this.Repaint();

                       break;
                }
            }
        }

        public void FormMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;

            // Finishes a rubber-band zoom. Only a band wider and taller than 10 pixels, measured
            // at the last mouse move, zooms; a smaller one cancels.
            if (ZoomIn == true)
            {
        	    if (Math.Abs(ZoomRect.Right-ZoomRect.Left) > 10 && Math.Abs(ZoomRect.Top-ZoomRect.Bottom) > 10) 
                {
          		    // Releasing the capture and drawing the last band again in the inverting pen
          		    // mode erases it, after which the pen returns to copy mode.
          		    Windows.ReleaseCapture();
          		    Capture = false;
          		    this.Canvas.Rectangle(ZoomRect.Left,ZoomRect.Top,EndPt.X,EndPt.Y);
          		    this.Canvas.Pen.Mode = (TPenMode)4;  // cCopy
          		    ZoomIn = false;
          		    // The release point becomes the band's far corner, and the edges are then
          		    // swapped where needed so that Left <= Right and Top <= Bottom.
          		    ZoomRect.Right = X;
          		    ZoomRect.Bottom = Y;

          		    if (ZoomRect.Top>ZoomRect.Bottom)
                    {
            		    int save = ZoomRect.Top;
            		    ZoomRect.Top = ZoomRect.Bottom;
            		    ZoomRect.Bottom = save;
           		    }
          		    if (ZoomRect.Left>ZoomRect.Right)
                    {
            		    int save = ZoomRect.Left;
            		    ZoomRect.Left = ZoomRect.Right;
            		    ZoomRect.Right = save;
          		    }
          		    // Correctie zoomrect
          		    if ((double)(ZoomRect.Right-ZoomRect.Left)/ClientWidth > (double)(ZoomRect.Bottom-ZoomRect.Top)/ClientHeight)
         		    {
            		    // The band is widened along its shorter side to the client aspect ratio
            		    // around its centre, and Factor becomes client size over band size. For
            		    // example, client 800x600 with a 200x100 band gives 0.25 > 0.167, so the
            		    // band grows to 200x150 and Factor = 800 / 200 = 4.
            		    ZoomRect.Top = Convert.ToInt32(Math.Round((ZoomRect.Top + ZoomRect.Bottom)/2.0-(double)((ZoomRect.Right-ZoomRect.Left)*ClientHeight)/ClientWidth/2));
            		    ZoomRect.Bottom = ZoomRect.Top + Convert.ToInt32(Math.Round((double)((ZoomRect.Right-ZoomRect.Left)*ClientHeight)/ClientWidth));
                        Factor = 1/((double)(ZoomRect.Right-ZoomRect.Left)/(double)ClientWidth);
                    }
          		    else
         		    {
            		    // Height governs here: for example a 100x200 band on 800x600 becomes
            		    // round(200 * 800 / 600) = 267 wide around its centre, and Factor = 600 /
            		    // 200 = 3.
            		    ZoomRect.Left = Convert.ToInt32(Math.Round((ZoomRect.Right + ZoomRect.Left)/2.0-(double)((ZoomRect.Bottom-ZoomRect.Top)*ClientWidth)/ClientHeight/2));
            		    ZoomRect.Right = ZoomRect.Left + Convert.ToInt32(Math.Round((double)((ZoomRect.Bottom-ZoomRect.Top)*ClientWidth)/ClientHeight));
                        Factor = 1/((double)(ZoomRect.Bottom-ZoomRect.Top)/(double)ClientHeight);
                    }

                    // nx, ny is the client centre and rx, ry the band centre, both from integer
                    // division.
                    int nx = ClientWidth/2;
          		    int ny = ClientHeight/2;

          		    int rx = (ZoomRect.Right + ZoomRect.Left)/2;
          		    int ry = (ZoomRect.Bottom + ZoomRect.Top)/2;

            	    // The pages are first shifted so the band centre lands on the client centre,
            	    // then each edge's distance from that centre is multiplied by Factor, which
            	    // makes the band's area fill the client. For example, with ny 300, band centre
            	    // 400 and page top 100, the shift gives top 0 and Factor 4 gives 300 - 4 * 300
            	    // = -900.
            	    BladRect[0].Top = BladRect[0].Top - (ry - ny);
            	    BladRect[0].Bottom = BladRect[0].Bottom - (ry - ny);
            	    BladRect[0].Left = BladRect[0].Left - (rx - nx);
            	    BladRect[0].Right = BladRect[0].Right - (rx - nx);
          		    // Inzoomen
              		BladRect[0].Top = Convert.ToInt32(Math.Round(ny - Factor * (ny-BladRect[0].Top) ));
          		    BladRect[0].Bottom = Convert.ToInt32( Math.Round(ny + Factor * (BladRect[0].Bottom-ny) ) );
           		    BladRect[0].Left = Convert.ToInt32( Math.Round(nx - Factor * (nx-BladRect[0].Left) ) );
          		    BladRect[0].Right = Convert.ToInt32( Math.Round(nx + Factor * (BladRect[0].Right-nx) ) );
          		    BladRect[1].Top = BladRect[0].Top;
          		    BladRect[1].Bottom = BladRect[0].Bottom;
          		    BladRect[1].Left = BladRect[0].Left + Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));
          		    BladRect[1].Right = BladRect[0].Right + Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));

          		    // Zoom-in is disabled, zoom-out enabled and the hand cursor shown, and the
          		    // box's OnZoom handler, if set, is called before the repaint.
          		    Gezoomd=true;
          		    ZoomInBut.Enabled = false;
          		    ZoomUitBut.Enabled = true;
          		    Cursor = (TCursor)50;
          		    if (ActualBox.get_OnZoom() != null)
                    {
                        ActualBox.get_OnZoom().Invoke(this);
                    }
        		    this.Repaint();
      		    }
      		    else
              	{
                    // The band is too small, so the zoom is abandoned: the band is erased the same
                    // way and the view stays at Factor 1.
                    Gezoomd = false;
        	        ZoomInBut.Enabled = true;
        		    Windows.ReleaseCapture();
        		    Capture = false;
                    this.Canvas.Rectangle(ZoomRect.Left, ZoomRect.Top, EndPt.X, EndPt.Y);
        		    this.Canvas.Pen.Mode = (TPenMode)4;  // cCopy
        		    Factor = 1;
        		    ZoomIn = false;
        		    Cursor = (TCursor)(-2);
      	        }
	        }
	        // Ends a pan started in FormMouseDown and restores the default screen cursor that the
	        // grab cursor replaced.
	        if (Gezoomd == true && Drag == true)
            {
		        Drag = false;
                Screen.Cursor = (TCursor)0;  // cDefault
	        }

        }

        public void FormMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Starts a rubber band as a zero-size rectangle at the press point, capturing the
            // mouse so that moves outside the form still arrive.
            if (ZoomIn == true)
            {
                ZoomRect.Left = X;
                ZoomRect.Top = Y;
                ZoomRect.Right = X;
                ZoomRect.Bottom = Y;
                EndPt = ZoomRect.TopLeft;
                Windows.SetCapture(this.Handle);
                Capture = true;
	            TCanvas tmpCanvas;
	            tmpCanvas = this.Canvas;
                // Inverting pen with no fill: drawing the same rectangle twice restores the
                // pixels, which is how FormMouseMove and FormMouseUp erase the band.
                tmpCanvas.Pen.Mode = (TPenMode)3;  // cNot
                tmpCanvas.Pen.Color = (TColor)0;
	            tmpCanvas.Brush.Style = (TBrushStyle)1;  // bsClear
            }
            // In a zoomed view a press starts a pan, remembering the start point and showing grab
            // cursor 51.
            if (Gezoomd == true)
            {
                Screen.Cursor = (TCursor)51;
                StartPt = Types.Point(X, Y);
                Drag = true;
            }
        }

        public void FormMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            if (ZoomIn == true && Capture == true)
            {
                // Each move erases the previous band by drawing it again, then draws the new band
                // and records its corner; a move to the same point draws nothing.
                if (EndPt.X != X || EndPt.Y != Y)
                {
                    this.Canvas.Rectangle(ZoomRect.Left, ZoomRect.Top, EndPt.X, EndPt.Y);
                    this.Canvas.Rectangle(ZoomRect.Left, ZoomRect.Top, X, Y);
                    EndPt = Types.Point(X, Y);
                    ZoomRect.Right = X;
                    ZoomRect.Bottom = Y;
                }
            }
            // Panning moves both slots by the mouse delta once it exceeds 1 pixel on either axis
            // and paints through FormPaint directly. The current point then becomes the start
            // point, so each step moves only by the latest delta.
            if (Gezoomd == true && Drag == true)
            {
                EndPt = Types.Point(X, Y);
                if ((Math.Abs(StartPt.X - EndPt.X) > 1) || (Math.Abs(StartPt.Y - EndPt.Y) > 1))
                {
                    BladRect[0].Top = BladRect[0].Top + EndPt.Y - StartPt.Y;
                    BladRect[0].Bottom = BladRect[0].Bottom + EndPt.Y - StartPt.Y;
                    BladRect[0].Left = BladRect[0].Left + EndPt.X - StartPt.X;
                    BladRect[0].Right = BladRect[0].Right + (EndPt.X - StartPt.X);
                    BladRect[1].Top = BladRect[0].Top;
                    BladRect[1].Bottom = BladRect[0].Bottom;
                    BladRect[1].Left = BladRect[0].Left + Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));
                    BladRect[1].Right = BladRect[0].Right + Convert.ToInt32(Math.Round(Factor * (this.ClientWidth / 2)));
                    FormPaint(this);
                    StartPt = EndPt;
                }
            }
        }

        public void SluitButClick(object Sender)
        {
            // Closes the modal preview with mrOk.
            ModalResult = TModalResult.mrOk;
        }

        public void ZoomUitButClick(object Sender)
        {
            // Only a zoomed view is refitted and repainted; the button and cursor states are reset
            // in every case.
            if (Gezoomd == true)
            {
                BerekenBladRect();
                Factor = 1;
                this.Repaint();
            }
            Gezoomd = false;
            ZoomInBut.Enabled = true;
            ZoomUitBut.Enabled = false;
            Cursor = (TCursor)(-2);
        }

        public void ZoomInButClick(object Sender)
        {
            // The rubber band is armed only when the view is not zoomed, so each zoom starts from
            // the fitted layout and Factor stays relative to it.
            if (!Gezoomd){ ZoomIn = true;}
            ZoomInBut.Enabled = false;
            Cursor = (TCursor)52;  // cZoom
        }

        public void PrintSetupButClick(object Sender)
        {
            // After a confirmed printer setup the pages are dropped and MaakMetaFile records them
            // again against the current printer settings.
            if (this.PrinterSetupDialog1.Execute()==true)
            {
                VerwijderPaginas();
                MaakMetaFile();
                this.Repaint();
                CheckNavButtons();
            }
        }

        public void FormDestroy(object Sender)
        {
            // Frees whichever list is current, since VerwijderPaginas may have replaced the one
            // made in FormCreate.
            MFList.Free();
        }

        public void FormCreate(object Sender)
        {
            // The empty page list must exist before the first MaakMetaFile call appends to it.
            MFList = new TList();

            this.Factor = 1;
            Capture = false;
            ZoomInBut.Enabled = true;
            ZoomUitBut.Enabled = false;
            Gezoomd = false;
            Drag = false;
            // Dit zijn custom cursors :
            nint tX = 0;
            // Registers three cursors in Screen.Cursors from named resources: 52 for zoom, 50 for
            // the hand and 51 for the grab, the indices the zoom and pan handlers assign.
            Screen.set_Cursors(52, Windows.LoadCursor(tX, "CRZOOM"));
            Screen.set_Cursors(50, Windows.LoadCursor(this.Handle, "CRHAND"));
            Screen.set_Cursors(51, Windows.LoadCursor(this.Handle, "CRHANDGRAB"));

            // Row 0 holds the English texts; every row fills the same thirteen slots, which
            // FormActivate and PrintButClick read by column.
            TaalStrings[0, 0] = "&Close";
            TaalStrings[0, 1] = "Printing ...";
            TaalStrings[0, 2] = "Print";
            TaalStrings[0, 3] = "Printer setup";
            TaalStrings[0, 4] = "Zoom in";
            TaalStrings[0, 5] = "Zoom out";
            TaalStrings[0, 6] = "Previous page";
            TaalStrings[0, 7] = "Next page";
            TaalStrings[0, 8] = "Show 1 page on screen";
            TaalStrings[0, 9] = "Show 2 pages on screen";
            TaalStrings[0, 10] = "Close print preview";
            TaalStrings[0, 11] = "First page";
            TaalStrings[0, 12] = "Last page";
            // Frans
            TaalStrings[1, 0] = "&Fermer";
            TaalStrings[1, 1] = "En train de imprimer ...";
            TaalStrings[1, 2] = "Imprimer";
            TaalStrings[1, 3] = "Paramètres impression";
            TaalStrings[1, 4] = "Zoom avant";
            TaalStrings[1, 5] = "Zoom arrière";
            TaalStrings[1, 6] = "Page précédente";
            TaalStrings[1, 7] = "Page suivante";
            TaalStrings[1, 8] = "Visualiser 1 page sur l'écran";
            TaalStrings[1, 9] = "Visualiser 2 pages sur l'écran";
            TaalStrings[1, 10] = "Fermer visualisation avant impression";
            TaalStrings[1, 11] = "Première page";
            TaalStrings[1, 12] = "Dernière page";
            // Duits
            TaalStrings[2, 0] = "&Schliessen";
            TaalStrings[2, 1] = "Abdrücken ...";
            TaalStrings[2, 2] = "Abdrücken ...";
            TaalStrings[2, 3] = "Druckereinstellungen";
            TaalStrings[2, 4] = "Verkleineren";
            TaalStrings[2, 5] = "Vergrösseren";
            TaalStrings[2, 6] = "Vorige Seite";
            TaalStrings[2, 7] = "Nächste Seite";
            TaalStrings[2, 8] = "Anzeigen einer Seite auf dem Bildschirm";
            TaalStrings[2, 9] = "Anzeigen zwei Seiten auf dem Bildschirm";
            TaalStrings[2, 10] = "Schliessen";
            TaalStrings[2, 11] = "Erste Seite";
            TaalStrings[2, 12] = "Letzte Seite";
            // Nederlands
            TaalStrings[3, 0] = "&Sluiten";
            TaalStrings[3, 1] = "Printen ...";
            TaalStrings[3, 2] = "Afdrukken";
            TaalStrings[3, 3] = "Printer instellingen";
            TaalStrings[3, 4] = "Inzoomen";
            TaalStrings[3, 5] = "Uitzoomen";
            TaalStrings[3, 6] = "Vorige pagina";
            TaalStrings[3, 7] = "Volgende pagina";
            TaalStrings[3, 8] = "Toon 1 pagina op scherm";
            TaalStrings[3, 9] = "Toon 2 pagina's op scherm";
            TaalStrings[3, 10] = "Afdruk voorbeeld sluiten";
            TaalStrings[3, 11] = "Eerste pagina";
            TaalStrings[3, 12] = "Laatste pagina";
            // Spaans
            TaalStrings[4, 0] = "&Cerrar";
            TaalStrings[4, 1] = "Imprimir ...";
            TaalStrings[4, 2] = "Imprimir";
            TaalStrings[4, 3] = "Parámetros de impresión";
            TaalStrings[4, 4] = "Zoom in";
            TaalStrings[4, 5] = "Zoom out";
            TaalStrings[4, 6] = "Página anterior";
            TaalStrings[4, 7] = "Página siguiente";
            TaalStrings[4, 8] = "Mostrar una página en la pantalla";
            TaalStrings[4, 9] = "Mostrar 2 páginas en la pantalla";
            TaalStrings[4, 10] = "Cerrar previsualizar";
            TaalStrings[4, 11] = "Primera página";
            TaalStrings[4, 12] = "Última página";

        }

        public void PrintButClick(object Sender)
        {
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;
            bool Print = true;
            // OnlyShowing is switched off for the whole print so that MaakMetaFile below records
            // against the printer; the saved value is restored at the end.
            bool Old_OnlyShowing = ActualBox.OnlyShowing;
            ActualBox.OnlyShowing = false;
            // The box's OnPrint handler may clear Print to cancel, but when ShowPrintDialog is set
            // the dialog's result replaces that choice.
            if (ActualBox.get_OnPrint() != null)
            {
                ActualBox.get_OnPrint().Invoke(this, ref Print);
            }
            if (ActualBox.ShowPrintDialog)
            {
                // Page-number selection is cleared, then offered again only when there is more
                // than one page, with the range preset to 1..AantalPaginas.
                if (((int)PrintDialog1.Options & 2) != 0)  // poPageNums
                {
                    PrintDialog1.Options = PrintDialog1.Options & (TPrintDialogOptions)(~2);
                }

                if (AantalPaginas > 1)
                {
                    PrintDialog1.Options = PrintDialog1.Options | (TPrintDialogOptions)2;
                    PrintDialog1.MaxPage = AantalPaginas;
                    PrintDialog1.MinPage = 1;
                    PrintDialog1.FromPage = 1;
                    PrintDialog1.ToPage = AantalPaginas;
                }

                if (PrintDialog1.Execute())
                {
                    Print = true;
                }
                else
                {
                    Print = false;
                }
            }
            int StartPrintPage = 1;
            int EndPrintPage = 1;
            if (Print == true)
            {
                if (ActualBox.ShowPrintDialog)
                {
                    int howmanycopies = PrintDialog1.Copies;
                    // The range covers all pages, the selection meaning the page shown when Print
                    // was pressed, or the typed range. For example, viewing index 2 with Selection
                    // prints page 3 to 3; this is read before VerwijderPaginas resets
                    // HuidigePagina.
                    switch (PrintDialog1.PrintRange)
                    {
                        case TPrintRange.prAllPages:
                            StartPrintPage = 1;
                            EndPrintPage = AantalPaginas;
                            break;
                        case TPrintRange.prSelection:
                            StartPrintPage = this.HuidigePagina + 1;
                            EndPrintPage = this.HuidigePagina + 1;
                            break;
                        case TPrintRange.prPageNums:
                            StartPrintPage = PrintDialog1.FromPage;
                            EndPrintPage = PrintDialog1.ToPage;
                            break;
                    }
                }
                else
                {
                    StartPrintPage = 1;
                    EndPrintPage = AantalPaginas;
                }
                Screen.Cursor = (TCursor)(-11); // = cHourGlass;
                StatusBar1.Panels.get_Items(1).Text = this.TaalStrings[(sbyte)ActualBox.Language + 1 - 1, 1];
                StatusBar1.Update();
                // The copy count comes from the dialog, or is one when no dialog was shown.
                var i = ActualBox.ShowPrintDialog ? PrintDialog1.Copies : 1;
                TPrinter _with1;
                TMetafile MetaFileToPrint;
                _with1 = Printers.Printer();
                // Pages are recorded again now, with OnlyShowing off, so the printed metafiles
                // come from a printer-based canvas; this also returns the view to the first page.
                VerwijderPaginas();
                MaakMetaFile();
                this.Repaint();
                // Each copy is a separate print job in which every page is stretched over the
                // printer page and followed by NewPage, except the last.
                for (int cntCopies = 1; cntCopies <= i; ++cntCopies)
                {
                    if (_with1 != null)
                    {
                        Printers.Printer().Title = "GalreTia";
                        Printers.Printer().BeginDoc();
                        for (long i_1 = StartPrintPage, stop = EndPrintPage; i_1 <= stop; i_1++)
                        {
                            MetaFileToPrint = (TMetafile)MFList.get_Items((int)(i_1 - 1));
                            Printers.Printer().Canvas.StretchDraw(Rect(1, 1, Printers.Printer().PageWidth, Printers.Printer().PageHeight), MetaFileToPrint);
                            if (i_1 != (double)EndPrintPage)
                            {
                                Printers.Printer().NewPage();
                            }
                        }
                        Printers.Printer().EndDoc();
                    }
                    else
                    {
                        ShowMessage("Not ok");
                    }
                }
                // Loops until the printer no longer reports printing, then calls OnPrintingDone if
                // it is set.
                if (_with1 != null)
                {
                    do
                    {
                    } while (Printers.Printer().Printing);
                }
                if (ActualBox.get_OnPrintingDone() != null)
                {
                    ActualBox.get_OnPrintingDone().Invoke(this);
                }
                StatusBar1.Panels.get_Items(1).Text = "";
                StatusBar1.Update();
                Screen.Cursor = (TCursor)0; // cDefault;
            }
            ActualBox.OnlyShowing = Old_OnlyShowing;
            CheckNavButtons();
        }


        public void FormResize(object Sender)
        {
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;
            // A resize refits the layout, drops any zoom and paints at once through FormPaint.
            BerekenBladRect();
            Gezoomd = false;
            Factor = 1;
            ZoomInBut.Enabled = true;
            ZoomUitBut.Enabled = false;
         	Cursor = (TCursor)(-2);  // cArrow;
            FormPaint(Sender);
        }

        public void FormPaint(object Sender)
        {
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;
            
            TCanvas canvasBuffer;
	        TRect TempRect;
	        TBrush tBrush;
	        TPen tPen;
	        TMetafile mtFileToPrint;

	        // During a drag the grab cursor stays; otherwise an hourglass shows while painting.
	        if (!Drag)
            {
                Screen.Cursor = (TCursor)(-11);  // cHourGlass
            }
	        tPen = new TPen();
	        tBrush = new TBrush();
	        // All drawing goes to an off-screen bitmap the size of the client area, which is
	        // copied to the form in one Draw call at the end.
	        TBitmap bitmap = new TBitmap();
	        try
	        {
                bitmap.Height = ClientHeight;
                bitmap.Width = ClientWidth;
                canvasBuffer = bitmap.Canvas;
                try
                {
                    canvasBuffer.Brush.Color = Color;
                    canvasBuffer.FillRect(ClientRect);
                    // Draws up to ToonPaginas slots, skipping any slot whose page lies past the
                    // count; for example, on the last of 5 pages in two-page mode only the left
                    // slot is drawn.
                    for (int cnt = 1; cnt <= ToonPaginas; cnt++)
                    {
                        if (HuidigePagina + cnt <= AantalPaginas)
                        {
                            TempRect = BladRect[cnt - 1];
                            // The shadow is the padded sheet rectangle (page plus Factor * Marge /
                            // 2 on each side) shifted right and down by 10 * Factor and filled
                            // grey; with Factor 1 and margins of 10 that is a 10-pixel offset and
                            // 5 pixels of padding.
                            TempRect.Left = BladRect[cnt - 1].Left + System.Convert.ToInt32(Math.Round(10 * Factor)) - System.Convert.ToInt32(Math.Round(Factor * (MargeHorz / 2.0)));
                            TempRect.Right = BladRect[cnt - 1].Right + System.Convert.ToInt32(Math.Round(10 * Factor)) + System.Convert.ToInt32(Math.Round(Factor * (MargeHorz / 2.0)));
                            TempRect.Top = BladRect[cnt - 1].Top + System.Convert.ToInt32(Math.Round(10 * Factor)) - System.Convert.ToInt32(Math.Round(Factor * (MargeVert / 2.0)));
                            TempRect.Bottom = BladRect[cnt - 1].Bottom + System.Convert.ToInt32(Math.Round(10 * Factor)) + System.Convert.ToInt32(Math.Round(Factor * (MargeVert / 2.0)));
                            // The brush and pen are saved so that the finally block can restore
                            // them.
                            tBrush.Assign(canvasBuffer.Brush);
                            tPen.Assign(canvasBuffer.Pen);
                            canvasBuffer.Brush.Style = (TBrushStyle)0;  // tbsSolid
                            canvasBuffer.Brush.Color = (TColor)8421504;  // Color(128,128,128)
                            canvasBuffer.Rectangle(TempRect.Left, TempRect.Top, TempRect.Right, TempRect.Bottom);
                            canvasBuffer.Brush.Color = (TColor)16777215;  // White
                            // The white sheet uses the same padded rectangle without the offset
                            // and is drawn over the shadow with a black outline.
                            TempRect.Left = BladRect[cnt - 1].Left - System.Convert.ToInt32(Math.Round(Factor * (MargeHorz / 2.0)));
                            TempRect.Right = BladRect[cnt - 1].Right + System.Convert.ToInt32(Math.Round(Factor * (MargeHorz / 2.0)));
                            TempRect.Top = BladRect[cnt - 1].Top - System.Convert.ToInt32(Math.Round(Factor * (MargeVert / 2.0)));
                            TempRect.Bottom = BladRect[cnt - 1].Bottom + System.Convert.ToInt32(Math.Round(Factor * (MargeVert / 2.0)));
                            // White area
                            canvasBuffer.Brush.Style = (TBrushStyle)0;  // tbsSolid
                            canvasBuffer.Brush.Color = (TColor)16777215;  // White
 	                        canvasBuffer.Pen.Color = (TColor)0;  // Black
                            canvasBuffer.Rectangle(TempRect.Left, TempRect.Top, TempRect.Right, TempRect.Bottom);
                            try
                            {
                                // Slot cnt shows MFList entry HuidigePagina + cnt - 1.
                                mtFileToPrint = (TMetafile)MFList.get_Items(HuidigePagina + cnt - 1);
                                // The metafile is drawn only if the page rectangle overlaps the
                                // client area: right and bottom above 0, and left and top before
                                // the client's right and bottom edges.
                                if ((BladRect[cnt - 1].Right > 0) && (BladRect[cnt - 1].Bottom > 0))
                                {
                                    if (BladRect[cnt - 1].Left < ClientRect.Right)
                                    {
                                        if (BladRect[cnt - 1].Top < ClientRect.Bottom)
                                        {
                                            // The round trip through screen coordinates gives the
                                            // page's client rectangle, which is used for the clip
                                            // region.
                                            TempRect.TopLeft = this.ScreenToClient(this.ClientToScreen(BladRect[cnt - 1].TopLeft));
                                            TempRect.BottomRight = this.ScreenToClient(this.ClientToScreen(BladRect[cnt - 1].BottomRight));
                                            // With Clipping set, drawing is limited to the
                                            // intersection of the page and client rectangles; the
                                            // three regions can be deleted afterward because the
                                            // device context keeps its own copy of the selected
                                            // clip region.
                                            if (ActualBox.Clipping)
                                            {
                                                nint SaveRegion = Windows.CreateRectRgnIndirect(ref TempRect);
                                                TRect ccr = ClientRect;
                                                nint ClipRegion = Windows.CreateRectRgnIndirect(ref ccr);
                                                // CombineRgn writes into its first argument, so
                                                // DestRegion is a real region handle, passed first.
                                                nint DestRegion = Windows.CreateRectRgnIndirect(ref ccr);
                                                Windows.CombineRgn(DestRegion, SaveRegion, ClipRegion, Windows.RGN_AND);
                                                Windows.SelectClipRgn(canvasBuffer.Handle, DestRegion);
                                                Windows.DeleteObject(SaveRegion);
                                                Windows.DeleteObject(ClipRegion);
                                                Windows.DeleteObject(DestRegion);
                                            }
                                            // StretchDraw scales the metafile to BladRect, so zoom
                                            // and pan need no other scaling.
                                            canvasBuffer.StretchDraw(BladRect[cnt - 1], mtFileToPrint);
                                            if (ActualBox.Clipping)
                                            {
                                                // Restore region
                                                Windows.SelectClipRgn(canvasBuffer.Handle, System.IntPtr.Zero);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A failure on one page is reported with its stack trace, and
                                // drawing continues with the next slot.
                                ShowMessage("Error in handling the different pages : " + e.Message + "\r\n" + "\r\n" + e.StackTrace);
                            }
                        }
                    }
                }
                finally
                {
                    // Restores the buffer's brush and pen from the saved copies and frees those
                    // copies even if drawing failed.
                    canvasBuffer.Brush.Assign(tBrush);
                    canvasBuffer.Pen.Assign(tPen);
                    tPen.Free();
                    tBrush.Free();
                    if (!Drag)
                    {
                        Screen.Cursor = (TCursor)0;  // cDefault;
                    }
                }
  	            // Show result
 	            this.Canvas.Draw(0, 0, bitmap);
           	}
	        finally
	        {
	            // The bitmap is freed whether or not drawing succeeded; afterwards the status bar
	            // shows the one-based page and the count, for example "3/5".
	            bitmap.Free();
            }
	        // Show page number
	        StatusBar1.Panels.get_Items(0).Text = IntToStr(this.HuidigePagina + 1) + '/' + IntToStr(this.AantalPaginas);
        }

        public void EersteButClick(object Sender)
        {	
            // Jumps to the first page.
            HuidigePagina = 0;
	        this.Repaint();
            CheckNavButtons();
        }

        public void LaatsteButClick(object Sender)
        {
  	        // Jumps to the last page index; CheckNavButtons enables this button only when there is
  	        // more than one page.
  	        HuidigePagina = AantalPaginas - 1;
	        this.Repaint();
            CheckNavButtons();
        }

        public void Edit1Change(object Sender)
        {
  	        try {
 	            // Jumps to a typed one-based page number. Text that is not a number raises an
 	            // exception that is swallowed, and numbers outside 1..AantalPaginas are ignored.
 	            int CycleTo = StrToInt(this.Edit1.Text);
   	            if ((CycleTo > 0) && (CycleTo <= AantalPaginas))
                {
     	            // A value that already matches the current page, such as the one
     	            // CheckNavButtons writes, causes no repaint.
     	            if (HuidigePagina != CycleTo-1)
 	                {
   	                    HuidigePagina = CycleTo-1;
   	                    this.Repaint();
     	                CheckNavButtons();
	                }
    	        }
	        } catch (Exception E) 
            {
  	            // Error in typing - do not worry ...
  	        }
        }

        /// <summary>
        /// Hidden from the designer's property browser; get and set go straight to FAantalPaginas
        /// without checks.
        /// </summary>
        [Browsable(false)]
        public int AantalPaginas
        {
            get
            {
                return FAantalPaginas;
            }
            set
            {
                FAantalPaginas = value;
            }
        }

        public int GeefPrinterResolutie()
        {
            // Returns the printer's horizontal dots per inch, using 600 when the device reports
            // none; as a side effect it sets both margins to 10.
            int tmpResolutie = Windows.GetDeviceCaps(Printer().Handle, Windows.LOGPIXELSX);
            if (tmpResolutie <= 0)
            {
                tmpResolutie = 600;
            }
            // Marge instellen
            MargeHorz = 10;
            MargeVert = 10;
            return tmpResolutie;
        }

        public void VerwijderPaginas()
        {
            // Discards all pages by freeing and recreating the list, and puts the view back at
            // index 0 with a count of 0, ready for fresh MaakMetaFile calls.
            if (MFList != null)
            {
                MFList.Free();
            }
            MFList = new TList();           
            HuidigePagina = 0;
            AantalPaginas = 0;
        }



        public void MaakMetaFile()
        {
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;

            // The new metafile takes the box's print height and width, and the page count is
            // raised before recording starts.
            MetaFileInAanmaak = new TMetafile();
            MetaFileInAanmaak.Height = ActualBox.GeefPrintHoogte();
            MetaFileInAanmaak.Width = ActualBox.GeefPrintBreedte();
            FAantalPaginas = FAantalPaginas + 1;
            // Display-only boxes record against the screen (handle 0). Otherwise the current
            // printer is selected again with no device mode, set to portrait when the page is
            // taller than wide and to landscape otherwise, and its handle becomes the reference.
            if (ActualBox.OnlyShowing == true)
            {
                CanvasInAanmaak = new TMetaFileCanvasModified(MetaFileInAanmaak, 0/* 0 for Screen*/, ActualBox.GeefResolutie());
            }
            else
            {
            	TPrinter tmpPrinter = Printers.Printer();
                string Driver = null, Device = null, Port = null;
                nint DeviceMode = 0;
            	tmpPrinter.GetPrinter(ref Driver, ref Device, ref Port, ref DeviceMode);
            	tmpPrinter.SetPrinter(Driver,Device,Port,System.IntPtr.Zero);
	            if (MetaFileInAanmaak.Height > MetaFileInAanmaak.Width)
	            {
                    tmpPrinter.Orientation = TPrinterOrientation.poPortrait;
                }
	            else
	            {
                    tmpPrinter.Orientation = TPrinterOrientation.poLandscape;
                }

                CanvasInAanmaak = new TMetaFileCanvasModified(MetaFileInAanmaak, tmpPrinter.Handle, ActualBox.GeefResolutie());
            }
			try
			{
                // With PrintWithoutPreview, a print job is opened here and OnMakePreview draws
                // straight on the printer canvas; the job is closed after the handler returns.
                if (ActualBox.PrintWithoutPreview)
                {
                    Printers.Printer().Title = "GalreTia";
                    Printers.Printer().BeginDoc();
                }
				// The box's resolution is passed to the handler together with the canvas.
				int locMax = ActualBox.GeefResolutie();
				if (ActualBox.get_OnMakePreview() != null)
				{
					try {
						// Here is the main !!!!!!!!
                        if (!ActualBox.PrintWithoutPreview)
                        {
                            ActualBox.get_OnMakePreview().Invoke(this, CanvasInAanmaak, locMax);
                        }
                        else
                        {
                            ActualBox.get_OnMakePreview().Invoke(this, Printers.Printer().Canvas, locMax);
                        }
                    } catch (Exception E) {
						// Error during make-preview
                        ShowMessage("Unable to make preview : " + E.Message + "\r\n" + "\r\n" + E.StackTrace);
					}
                }
                else
                {
                    // Without an OnMakePreview handler a message is shown, and the blank page is
                    // still counted and appended.
                    ShowMessage("\"OnMakePreview\" event is not assigned ...");
                }

                if (ActualBox.PrintWithoutPreview)
                {
                    Printers.Printer().EndDoc();
                }
      		}
    		finally
    		{
    		    // The recording canvas is freed even when BeginDoc or EndDoc throws; such an
    		    // exception then leaves the method after the free, skipping the append.
    		    CanvasInAanmaak.Free();
    		}
            // The view is then reset, with the layout refitted, zoom cleared and navigation
            // updated, and the metafile is appended to MFList last.
            BerekenBladRect();
            Factor = 1;
            Capture = false;
            ZoomInBut.Enabled = true;
            ZoomUitBut.Enabled = false;
            Gezoomd = false;
            CheckNavButtons();
            Cursor = (TCursor)(-2);  // cArrow;
            MFList.Add(MetaFileInAanmaak);
        }


        public void BerekenBladRect()
        {
            double VerhBt;
            double VerhVorBt;
            PrintPreview.TPrintPreviewBox ActualBox = FActualPreviewBox as TPrintPreviewBox;
            // One page: whichever ratio of page size to client size is larger decides. The page
            // spans 10%–90% of that client dimension, and the other dimension is derived from the
            // page aspect and centred. For example, a 2100x2970 page on an 800x600 client gives
            // 2.625 < 4.95, so Top 60 and Bottom 540; the width round(0.8 * 600 * 2100 / 2970) =
            // 339 is halved to 169, giving Left 231 and Right 569.
            if (ToonPaginas == 1)
            {
                VerhBt = (double)(ActualBox.GeefPrintBreedte()) / ClientWidth;
                VerhVorBt = (double)(ActualBox.GeefPrintHoogte()) / ClientHeight;
                if (VerhBt > VerhVorBt)
                {
                    BladRect[0].Left = System.Convert.ToInt32(Math.Round(0.1 * ClientWidth));
                    BladRect[0].Right = System.Convert.ToInt32(Math.Round(0.9 * ClientWidth));
                    BladRect[0].Top = ClientHeight / 2 - System.Convert.ToInt32(Math.Round(0.8 * ClientWidth * ActualBox.GeefPrintHoogte() / ActualBox.GeefPrintBreedte())) / 2;
                    BladRect[0].Bottom = ClientHeight / 2 + System.Convert.ToInt32(Math.Round(0.8 * ClientWidth * ActualBox.GeefPrintHoogte() / ActualBox.GeefPrintBreedte())) / 2;
                }
                else
                {
                    BladRect[0].Top = System.Convert.ToInt32(Math.Round(0.1 * ClientHeight));
                    BladRect[0].Bottom = System.Convert.ToInt32(Math.Round(0.9 * ClientHeight));
                    BladRect[0].Left = ClientWidth / 2 - System.Convert.ToInt32(Math.Round(0.8 * ClientHeight * ActualBox.GeefPrintBreedte() / ActualBox.GeefPrintHoogte())) / 2;
                    BladRect[0].Right = ClientWidth / 2 + System.Convert.ToInt32(Math.Round(0.8 * ClientHeight * ActualBox.GeefPrintBreedte() / ActualBox.GeefPrintHoogte())) / 2;
                }
            }
            else
            {
                // Two pages: the width ratio uses half the client width. Each slot spans 10%–90%
                // of that half, or is centred on the quarter line when height governs, and the
                // right slot is the left one shifted by half the client width.
                VerhBt = (ActualBox.GeefPrintBreedte() / (ClientWidth / 2.0));
                VerhVorBt = (double)(ActualBox.GeefPrintHoogte()) / ClientHeight;
                if (VerhBt > VerhVorBt)
                {
                    BladRect[0].Left = System.Convert.ToInt32(Math.Round(0.1 * ClientWidth / 2));
                    BladRect[0].Right = System.Convert.ToInt32(Math.Round(0.9 * ClientWidth / 2));
                    BladRect[0].Top = ClientHeight / 2 - System.Convert.ToInt32(Math.Round(0.8 * ClientWidth / 2 * ActualBox.GeefPrintHoogte() / ActualBox.GeefPrintBreedte())) / 2;
                    BladRect[0].Bottom = ClientHeight / 2 + System.Convert.ToInt32(Math.Round(0.8 * ClientWidth / 2 * ActualBox.GeefPrintHoogte() / ActualBox.GeefPrintBreedte())) / 2;
                }
                else
                {
                    BladRect[0].Top = System.Convert.ToInt32(Math.Round(0.1 * ClientHeight));
                    BladRect[0].Bottom = System.Convert.ToInt32(Math.Round(0.9 * ClientHeight));
                    BladRect[0].Left = ClientWidth / 4 - System.Convert.ToInt32(Math.Round(0.8 * ClientHeight * ActualBox.GeefPrintBreedte() / ActualBox.GeefPrintHoogte())) / 2;
                    BladRect[0].Right = ClientWidth / 4 + System.Convert.ToInt32(Math.Round(0.8 * ClientHeight * ActualBox.GeefPrintBreedte() / ActualBox.GeefPrintHoogte())) / 2;
                }
                BladRect[1].Top = BladRect[0].Top;
                BladRect[1].Bottom = BladRect[0].Bottom;
                BladRect[1].Left = BladRect[0].Left + ClientWidth / 2;
                BladRect[1].Right = BladRect[0].Right + ClientWidth / 2;
            }
        }

        public void SetPreviewBox(Component PreviewBox)
        {
            // Must be called before the form is shown and before any method that reads the box
            // runs.
            FActualPreviewBox = PreviewBox;
        }

        public TPrintDialog GetPrintDialog()
        {
            // Exposes the form's own print dialog, the one PrintButClick shows and reads.
            TPrintDialog Result = this.PrintDialog1;
            return Result;

        }

        public void CheckNavButtons()
        {
            // Previous and first need a page before the current one, next and last need a page
            // after it, and all four plus the page edit need more than one page; the edit and
            // label show the one-based page and the total, for example "2" and "/ 5".
            VorigBut.Enabled = (AantalPaginas > 1 && HuidigePagina > 0) ? true : false;
            EersteBut.Enabled = (AantalPaginas > 1 && HuidigePagina > 0) ? true : false;
            VolgendBut.Enabled = (AantalPaginas > 1 && HuidigePagina < AantalPaginas - 1) ? true : false;
            LaatsteBut.Enabled = (AantalPaginas > 1 && HuidigePagina < AantalPaginas - 1) ? true : false;
            this.Edit1.Text = IntToStr(this.HuidigePagina + 1);
            this.Label1.Caption = "/ " + IntToStr(this.AantalPaginas);
            this.Edit1.Enabled = (AantalPaginas > 1) ? true : false;
        }
    }
}
