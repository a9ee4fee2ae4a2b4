/*
 * Bridges VCL metafile drawing to a .NET PrintDocument by running the caller's OnPrint drawing on
 * a separate thread while the document's print loop runs on the calling thread. BeginPrint starts
 * DoPrint, which waits for the first PrintPage and then runs OnPrint. Each NewPage saves the
 * previous metafile to unmanaged memory and hands it over through Print, where the two threads
 * take turns using the static drawevent and printevent signals. PrintPage renders the handed-over
 * bytes and sets HasMorePages from printfinished and the page range, and EndPrint releases the
 * drawing thread and the printer device context. Page sizes come from a cached RPageSettings
 * snapshot passed through Convert, whose base unit is hundredths of an inch.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using System.Runtime.InteropServices;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Windows;
using static GalreTia.Units.Print;
using static Borland.Vcl.Units.Math;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace GalreTia
{
	[TUnitName("GalreTia.Print")]
	public partial class TPrinterTools : IDisposable
	{
		/// <summary>
		/// Address and byte length of the current page's serialized metafile, set by Print(IntPtr,
		/// ...) and read by PrintPage; the caller of Print owns the memory and it stays valid only
		/// until that call returns.
		/// </summary>
		internal IntPtr FDataPtr;
		
		internal int FDataSize;

		internal PrintDocument FDocument;
		
		/// <summary>
		/// Page settings handed to every page through QueryPageSettings; edits go through
		/// SetLandscape, SetMargins or SetPageSettings so that FPageSettingsData is refreshed.
		/// </summary>
		internal PageSettings FPageSettings;
		
		/// <summary>
		/// Snapshot read by the size and margin getters, refreshed by OnPageSettingsChanged.
		/// </summary>
		internal RPageSettings FPageSettingsData;
		
		/// <summary>
		/// Created from the printer settings; its DpiX is the Resolution used for pixel
		/// conversions.
		/// </summary>
		internal Graphics FMeasurementGraphics;
		
		/// <summary>
		/// Canvas and metafile of the page being drawn; they are null until the first NewPage and
		/// again after SaveCurrent.
		/// </summary>
		internal TCanvas FCanvas;
		
		internal TMetafile FMetaFile;
		
		/// <summary>
		/// Scratch page from TemporaryPage, never sent to the printer and freed by ClearHandles.
		/// </summary>
		internal TCanvas FTempCanvas;
		
		internal TMetafile FTempMetafile;

		internal TNotifyEvent FOnPrint;
		
		/// <summary>
		/// Printer device context used as the reference device for new metafile canvases.
		/// </summary>
		internal IntPtr FCanvasHandle;

		/// <summary>
		/// Global DEVMODE handle and its locked pointer, kept so ClearHandles can unlock and free
		/// them together with the DC.
		/// </summary>
		internal IntPtr HPrinterDevMode;
		
		internal IntPtr PPrinterDevMode;

		internal Thread printerthread;
		
		/// <summary>
		/// Set once the drawing thread has produced its last page; PrintPage turns it into
		/// HasMorePages = false.
		/// </summary>
		internal bool printfinished;
		
		/// <summary>
		/// Mirrors ev.Cancel from PrintPage; while it is true, NewPage stops creating pages and
		/// Print skips the handshake.
		/// </summary>
		internal bool FPrintcancelled;
		
		/// <summary>
		/// Count of pages saved so far in this job; the first saved page makes it 1.
		/// </summary>
		internal int FCurrentPage;
		
		/// <summary>
		/// Page range when printing SomePages outside preview; otherwise both are 0, so every page
		/// passes the FCurrentPage &gt;= FromPage test in Print.
		/// </summary>
		internal int FromPage;
		
		internal int ToPage;
		
		internal bool FFromPreview;

		/// <summary>
		/// Milliseconds (3 minutes) that each handshake wait may block; the WaitOne result is not
		/// checked, so a timeout just lets the thread continue.
		/// </summary>
		internal const uint WAITTIMEOUT = 180000;

		/// <summary>
		/// Static, so each new TPrinterTools replaces the pair for every instance. drawevent means
		/// page data is ready or drawing has ended; printevent means the print loop wants the next
		/// page.
		/// </summary>
		public static AutoResetEvent drawevent;

		public static AutoResetEvent printevent;

		protected internal bool Disposed_;

		/// <summary>
		/// Closes the current page, serializes it and hands it to the print loop, blocking inside
		/// Print until PrintPage has used it.
		/// </summary>
		internal void SaveCurrent()
		{
			// Freeing the metafile canvas first ends its recording, so the metafile holds the
			// page's drawing before it is saved.
			object canvas = FCanvas;
			FreeAndNil(ref canvas);
			FCanvas = canvas as TCanvas;
			var metastream = new MemoryStream();
			
			FMetaFile.SaveToStream(metastream);
			byte[] bytes = new byte[metastream.Length];
			metastream.Position = 0;
			metastream.Read(bytes, 0, (int)metastream.Length);
			// This unmanaged copy must outlive the Print call below, which blocks while PrintPage
			// reads it; the finally frees it only after that call returns.
			IntPtr ptr = Marshal.AllocHGlobal(1 * bytes.Length);
			
			int size;
			
			try
			{
				Marshal.Copy(bytes, 0, ptr, bytes.Length);
				size = bytes.Length;
				TObjectHelper.Free(metastream);
				Array.Clear(bytes, 0, bytes.Length);
				FMetaFile.Handle = IntPtr.Zero;
				FMetaFile.Free();
				FMetaFile = null;
				// Counted before Print so the page-range test sees this page's 1-based number.
				FCurrentPage++;
				// Passing printfinished marks this page as the last one when DoPrint calls here
				// after OnPrint has returned.
				Print(ptr, size, printfinished);
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Runs on the print-loop thread once per page: it wakes the drawing thread, waits for a
		/// page's bytes, draws them and decides whether another page follows.
		/// </summary>
		internal void PrintPage(object sender, PrintPageEventArgs ev)
		{			
			// Recorded for the drawing thread, which reads it in NewPage and Print.
			FPrintcancelled = ev.Cancel;
			if (ev.Cancel)
			{
				Debug.WriteLine("PrintPage: cancel");
			}
			if (!ev.Cancel)
			{
				#region Check request
				
				Debug.WriteLine("PrintPage: request received");
				// signal drawing to continue ("redraw")
				Debug.WriteLine("PrintPage: signal drawing to continue to next drawing");
				// On the first page this releases DoPrint's initial wait; later it releases the
				// Print call blocked on the previous page, whose buffer may then be freed.
				printevent.Set();
				Debug.WriteLine("PrintPage: wait for drawing");
				drawevent.WaitOne((int)WAITTIMEOUT, exitContext: false);
				
				Debug.WriteLine("PrintPage: drawing done");
				#endregion
				
				#region Draw the page
				Debug.WriteLine("PrintPage: execute print");

				// A zero pointer or size means drawing ended without another page, so nothing is
				// drawn.
				if (!ev.Cancel && FDataPtr != IntPtr.Zero &&  FDataSize > 0)
				{
					Debug.WriteLine(FDataPtr.ToString());
					var bytes = new byte[FDataSize];
					Marshal.Copy(FDataPtr, bytes, 0, FDataSize);
					MemoryStream stream = new MemoryStream();
					stream.Write(bytes, 0, bytes.Length);
					stream.Position = 0;
					// The bytes are the enhanced metafile saved by SaveCurrent, so
					// Image.FromStream loads them as a metafile image.
					Image image = Image.FromStream((Stream)stream);

					// Bitmaps have the same resolution as the eventual print resolution
					// so we need to get the bitmap in the same raw size as the
					// print device.
					try
					{
						ev.Graphics.PageUnit = GraphicsUnit.Pixel;
						ev.Graphics.DrawImage(image, 0, 0);
					}
					finally
					{
						Array.Clear(bytes, 0, bytes.Length);
						stream.Close();
						TObjectHelper.Free(stream);
						TObjectHelper.Free(image);
					}
				}
				Debug.WriteLine("PrintPage: page " + IntToStr(FCurrentPage) + " printed | " + (printfinished ? "print done" : "wait for next page"));
				#endregion
			}
			#region Decide on continue
			// Check if this is the last page.
			// I know this seems odd but ... ev.HasMorePages is basically determined by this.
			if (ev.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages && !FFromPreview)
			{
				// Example: with FromPage 2 and ToPage 3, the page handled while FromPage is 2
				// raises it to 3 and allows more; at 3 the test fails and HasMorePages keeps its
				// false default, which ends the job.
				if (FromPage < ToPage)
				{
					FromPage++;
					ev.HasMorePages = true;
					ev.HasMorePages = (ev.HasMorePages && !printfinished);
				}
			}
			else
			{
				// Outside a page range the job continues until the drawing thread marks its last
				// page.
				ev.HasMorePages = !printfinished;
			}
			#endregion
		}
		
		/// <summary>
		/// Prepares the job on the print-loop thread and starts the drawing thread, which stays
		/// blocked until the first PrintPage.
		/// </summary>
		internal void BeginPrint(object sender, PrintEventArgs ev)
		{			
			FPrintcancelled = false;
			// Set before SetPrinterSettings because the page-range choice there reads
			// FFromPreview.
			FFromPreview =  ev.PrintAction == PrintAction.PrintToPreview;
			SetPrinterSettings(FDocument.PrinterSettings);
			// Opens the printer DC that GetNewPage uses as the metafile reference.
			GetCanvasHandle();
			// Clears page references left from an earlier job so CurrentCanvas and DoPrint start
			// with no page.
			FCanvas = null;
			FMetaFile = null;
			printfinished = false;
			printerthread = new Thread(DoPrint);
			printerthread.Start();
		}

		internal void EndPrint(object sender, PrintEventArgs ev)
		{			
			Debug.WriteLine("EndPrint");
			try
			{
				// Treating an unfinished job as cancelled makes the woken drawing thread stop
				// creating pages and skip the handshake in Print.
				FPrintcancelled = !printfinished;
				// Drawing not finished means the loop stopped early, so the drawing thread is
				// woken and EndPrint waits until it signals before releasing the handles it may
				// still use.
				if (!printfinished)
				{
					Debug.WriteLine("EndPrint: cancel");
					// signal ready
					Debug.WriteLine("EndPrint: signal drawing to complete");
					printevent.Set();
					Debug.WriteLine("EndPrint: wait for drawing");
					drawevent.WaitOne((int)WAITTIMEOUT, exitContext: false);
				} else {
					// Releases the drawing thread still waiting in Print on the last page, letting
					// SaveCurrent free its buffer.
					printevent.Set();
				}
				// Frees the temporary page and the printer DC together with its DEVMODE.
				ClearHandles();
			}
			finally
			{
				FPrintcancelled = false;
			}
		}
		
		/// <summary>
		/// Supplies the shared FPageSettings for every page, so orientation or margin changes made
		/// between jobs take effect.
		/// </summary>
		internal void QueryPageSettings(object Sender, QueryPageSettingsEventArgs e)
		{
			e.PageSettings = FPageSettings;
		}

		internal void SetPrinterSettings([In] PrinterSettings Value)
		{
			FCurrentPage = 0;
			// The range is read from the settings already on the document, before Value replaces
			// them.
			if (FDocument.PrinterSettings.PrintRange == PrintRange.SomePages && !FFromPreview)
			{
				FromPage = FDocument.PrinterSettings.FromPage;
				ToPage = FDocument.PrinterSettings.ToPage;
			}
			else
			{
				FromPage = 0;
				ToPage = 0;
			}
			// Assigning the same settings object again keeps the current page settings; any other
			// object resets them to that printer's defaults.
			bool keepPageSettings = FPageSettings != null && FDocument.PrinterSettings == Value;
			FDocument.PrinterSettings = Value;
			FMeasurementGraphics = FDocument.PrinterSettings.CreateMeasurementGraphics();
			if (!keepPageSettings)
			{
				FPageSettings = FDocument.PrinterSettings.DefaultPageSettings;
			}
			OnPageSettingsChanged();
		}

		internal double GetPrintableHeight(GraphicsUnit units)
		{
			// Width and height swap in landscape. Example: a printable area 800 by 1050 in
			// landscape gives a height of 800.
			var PrintableHeight = ConvertY(IfThen(!FPageSettingsData.Landscape, FPageSettingsData.PrintableArea.Height, FPageSettingsData.PrintableArea.Width), GraphicsUnit.Display, units);
			return PrintableHeight;
		}

		internal double GetPrintableWidth(GraphicsUnit units)
		{
			var PrintableWidth = ConvertX(IfThen(!FPageSettingsData.Landscape, FPageSettingsData.PrintableArea.Width, FPageSettingsData.PrintableArea.Height), GraphicsUnit.Display, units);
			return PrintableWidth;
		}

		internal double GetHardMarginX(GraphicsUnit units)
		{
			var HardMarginX = ConvertX(FPageSettingsData.HardMarginX, GraphicsUnit.Display, units);
			return HardMarginX;
		}

		internal double GetHardMarginY(GraphicsUnit units)
		{
			var HardMarginY = ConvertX(FPageSettingsData.HardMarginY, GraphicsUnit.Display, units);
			return HardMarginY;
		}

		/// <summary>
		/// Horizontal DPI of the measurement graphics; Convert uses it for the Pixel unit.
		/// </summary>
		internal double GetResolution()
		{
			var PrinterResolution = FMeasurementGraphics.DpiX;
			return PrinterResolution;
		}

		internal bool GetLandscape()
		{
			var Landscape = FPageSettingsData.Landscape;
			return Landscape;
		}

		/// <summary>
		/// Changes the shared FPageSettings object and refreshes the snapshot used by the size
		/// getters.
		/// </summary>
		internal void SetLandscape([In] bool Value)
		{
			FPageSettings.Landscape = Value;
			OnPageSettingsChanged();
		}

		internal void SetMargins([In] Margins Value)
		{
			FPageSettings.Margins = Value;
			OnPageSettingsChanged();
		}

		internal int GetPixelsPerInch()
		{
			// Read from the page settings' printer resolution, which may differ from the
			// measurement DpiX returned by Resolution.
			var PixelsPerInch = FPageSettings.PrinterResolution.X;
			return PixelsPerInch;
		}

		internal PrinterSettings GetPrinterSettings()
		{
			var Result = FDocument.PrinterSettings;
			return Result;
		}

		/// <summary>
		/// Builds a printer DC from a DEVMODE that carries the current page settings; the DEVMODE
		/// stays locked while the DC exists, and ClearHandles releases both.
		/// </summary>
		internal void GetCanvasHandle()
		{
			// Releases any DC from an earlier job before its fields are overwritten.
			ClearHandles();
			HPrinterDevMode = FDocument.PrinterSettings.GetHdevmode(FPageSettings);
			PPrinterDevMode = GlobalLock(HPrinterDevMode);
			FCanvasHandle = CreateDC("", FDocument.PrinterSettings.PrinterName, IntPtr.Zero, PPrinterDevMode);
		}

		internal void ClearHandles()
		{
			if (FTempCanvas != null)
			{
				FTempCanvas.Free();
				FTempCanvas = null;
			}
			if (FTempMetafile != null)
			{
				FTempMetafile.Free();
				FTempMetafile = null;

			}
			// Unlocking and freeing the DEVMODE depends on a DC existing, because GetCanvasHandle
			// sets them together.
			if (FCanvasHandle != IntPtr.Zero)
			{
				DeleteDC(FCanvasHandle);
				GlobalUnlock(HPrinterDevMode);
				GlobalFree(HPrinterDevMode);
				FCanvasHandle = IntPtr.Zero;
			}
		}

		internal void OnPageSettingsChanged()
		{
			FPageSettingsData.Convert(FPageSettings);
		}

		/// <summary>
		/// Body of the drawing thread: waits for the first PrintPage, runs OnPrint, then makes sure
		/// the print loop gets either a last page or a bare ready signal so PrintPage is not left
		/// waiting.
		/// </summary>
		internal void DoPrint()
		{
			Debug.WriteLine("DoPrint: wait for print");
			// wait for signal to start
			printevent.WaitOne((int)WAITTIMEOUT, exitContext: false);
			try
			{
				try
				{
					if (FOnPrint != null)
					{
						FOnPrint(this);
					}
				}
				catch (Exception)
				{
					// Marks the end and wakes PrintPage before rethrowing; the outer catch shows
					// the error.
					printfinished = true;
					// signal ready - because there will be no more
					drawevent.Set();
					throw;
				}
				finally
				{
					// Setting this before SaveCurrent sends the final page out as the last one, so
					// PrintPage sets HasMorePages to false.
					printfinished = true;
					if (FPrintcancelled)
					{
						Debug.WriteLine("DoPrint: print canceled");
						FCanvas?.Free();
						FMetaFile?.Free();
						// signal ready - because there will be no more
						drawevent.Set();
					}
					else if (FMetaFile != null)
					{
						// save last part
						SaveCurrent();
					}
					else
					{
						// no page was drawn - signal ready without data
						FDataPtr = IntPtr.Zero;
						FDataSize = 0;
						drawevent.Set();
					}
				}
			}
			catch ( Exception E)
			{
				Exception ex = E;
				// Errors from OnPrint arrive here on the drawing thread and are shown in a dialog
				// instead of escaping the thread.
				GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(ex, "");
			}
		}

		/// <summary>
		/// Creates an enhanced metafile sized to the printable area in printer pixels, plus a
		/// canvas that draws into it.
		/// </summary>
		internal RPrintPage GetNewPage()
		{
			// create pageinfo
			int PrintableWidth;
			int PrintableHeight;
			RPrintPage PrintPage;
			// The checked cast throws OverflowException for sizes beyond int range. Example: 800
			// hundredths of an inch at 600 DPI gives 800 × 6 = 4800 pixels.
			PrintableWidth = checked((int)System.Math.Round(GetPrintableWidth(GraphicsUnit.Pixel)));
			PrintableHeight = checked((int)System.Math.Round(GetPrintableHeight(GraphicsUnit.Pixel)));
			// a new metafile for the page - with some canvas info
			PrintPage.metafile = new TMetafile();
			PrintPage.metafile.Enhanced = true;
			PrintPage.metafile.Height = PrintableHeight;
			PrintPage.metafile.Width = PrintableWidth;
			// a new metafilecanvas
			PrintPage.canvas = new TMetafileCanvas(PrintPage.metafile, FCanvasHandle);
			PrintPage.canvas.Refresh();
			// Font sizes given in points then scale to printer pixels rather than screen pixels.
			PrintPage.canvas.Font.PixelsPerInch = FPageSettingsData.PrinterResolution.X;
			Debug.WriteLine("PrinterTools.GetNewPage : new Canvas.Handle = " + IntToStr(PrintPage.canvas.Handle.ToInt32()));
			Debug.WriteLine("PrinterTools.GetNewPage GetLastError : " + SysErrorMessage((int)GetLastError()));

			return PrintPage;
		}

		
		/// <summary>
		/// Wires the document events to this instance and creates the handshake events, both
		/// starting unsignalled.
		/// </summary>
		public TPrinterTools()
		{
			FDocument = new PrintDocument();
			FDocument.PrinterSettings = new PrinterSettings();
			// Uses the PrinterSettings property, which reads the settings assigned on the line
			// above.
			FPageSettings = new PageSettings(PrinterSettings);
			OnPageSettingsChanged();
			FDocument.BeginPrint += BeginPrint;
			FDocument.PrintPage += PrintPage;
			FDocument.EndPrint += EndPrint;
			FDocument.QueryPageSettings += QueryPageSettings;

			drawevent = new AutoResetEvent(false);
			printevent = new AutoResetEvent(false);
		}

		/// <summary>
		/// Only sets the disposed flag; the DC and temporary page are released by ClearHandles.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;

			}
		}

		/// <summary>
		/// Called from OnPrint on the drawing thread. Saving the previous page blocks until the
		/// print loop has taken it; once the job is cancelled, no page is made and whatever canvas
		/// is current is returned.
		/// </summary>
		public TCanvas NewPage()
		{
			TCanvas Result;
			if (!FPrintcancelled)
			{
				if (FMetaFile != null)
				{
					// save current page
					SaveCurrent();
				}
				var PrintPage = GetNewPage();
				// save new Metafile and canvas
				FMetaFile = PrintPage.metafile;
				FCanvas = PrintPage.canvas;
			}
			Result = FCanvas;
			return Result;
		}

		/// <summary>
		/// Gives a scratch canvas carrying the font, brush and pen of the current temporary canvas,
		/// or else of the page canvas; it is never saved or printed and is replaced on each call.
		/// </summary>
		public TCanvas TemporaryPage()
		{

			// In VCL - NewPage can be temporarily set in "TempCanvas" mode.
			TFont SaveFont = null;
			TBrush SaveBrush = null;
			TPen SavePen = null;
			// With neither a temporary canvas nor a page canvas, the new canvas keeps its own
			// defaults.
			if (FTempCanvas == null)
			{
				FTempCanvas = null;
				if (FCanvas != null)
				{
					// get the font lists
					SaveFont = new TFont();
					SaveFont.Assign(FCanvas.Font);
					SaveBrush = new TBrush();
					SaveBrush.Assign(FCanvas.Brush);
					SavePen = new TPen();
					SavePen.Assign(FCanvas.Pen);
				}
			}
			else
			{
				SaveFont = new TFont();
				SaveFont.Assign(FTempCanvas.Font);
				SaveBrush = new TBrush();
				SaveBrush.Assign(FTempCanvas.Brush);
				SavePen = new TPen();
				SavePen.Assign(FTempCanvas.Pen);
			}
			if (FTempMetafile != null)
			{
				FTempMetafile.Free();
				FTempMetafile = null;
			}
			// this will now create the next "temp" page
			var PrintPage = GetNewPage();
			// save metafile and canvas
			FTempMetafile = PrintPage.metafile;
			FTempCanvas = PrintPage.canvas;
			if (SaveFont != null)
			{
				FTempCanvas.Font.Assign(SaveFont);
				FTempCanvas.Brush.Assign(SaveBrush);
				FTempCanvas.Pen.Assign(SavePen);
			}
			TCanvas Result = FTempCanvas;
			return Result;
		}

		/// <summary>
		/// Creates the first page on demand, so drawing code can start without calling NewPage.
		/// </summary>
		public TCanvas CurrentCanvas()
		{
			if (FCanvas == null)
			{
				FCanvas = NewPage();
			}
			TCanvas Result = FCanvas;
			return Result;
		}

		/// <summary>
		/// Null between SaveCurrent and the next NewPage.
		/// </summary>
		public TMetafile CurrentMetaFile()
		{
			TMetafile Result = FMetaFile;
			return Result;

		}

		/// <summary>
		/// FDocument.Print runs the whole job and returns when it ends; the result is 0 in every
		/// case.
		/// </summary>
		public int Print()
		{			
			FDocument.Print();
			int Result = 0;
			return Result;
		}

		/// <summary>
		/// Replaces any earlier OnPrint handler before starting the job.
		/// </summary>
		public int Print(TNotifyEvent printEvent)
		{
			set_OnPrint(printEvent);
			Print();
			int Result = 0;
			return Result;
		}

		/// <summary>
		/// Reads the whole stream from position 0; the temporary byte copy is cleared after the
		/// page is handed over.
		/// </summary>
		public void Print(Stream value, bool islast)
		{			
			value.Position = 0;
			byte[] bytes = new byte[value.Length];
			value.Read(bytes, 0, (int)value.Length);
			Print(bytes, islast);
			Array.Clear(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Copies the bytes to unmanaged memory that is freed only after Print returns, that is,
		/// after PrintPage has drawn them or the page was skipped.
		/// </summary>
		public void Print(byte[] value, bool islast)
		{
			int size;
			var ptr = Marshal.AllocHGlobal(1 * value.Length);
			try
			{
				Marshal.Copy(value, 0, ptr, value.Length);
				size = value.Length;
				Print(ptr, size, islast);
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Publishes one page to PrintPage. Pages numbered below FromPage return at once without a
		/// handshake; a page in range wakes PrintPage and waits until the print loop asks for the
		/// next page, keeping ptr in use meanwhile. Example: with FromPage 3, pages 1 and 2 return
		/// at once and page 3 blocks.
		/// </summary>
		public void Print(IntPtr ptr, int size, bool islast)
		{
			FDataPtr = ptr;
			FDataSize = size;
			// Set even for a skipped or cancelled page, so PrintPage still learns that the job is
			// ending.
			printfinished = islast;
			if (!FPrintcancelled)
			{
				// Draw only when
				//  an actual print request have been issued.
				//  The first page is being printed (by definition)
				//  .or it comes from preview
				if (FCurrentPage >= FromPage || FFromPreview)
				{
					// signal ready to print
					Debug.WriteLine("Print: drawing ready");
					Debug.WriteLine("Print: signal PrintPage");
					drawevent.Set();
					Debug.WriteLine("Print: wait for effective print from PrintPage");
					printevent.WaitOne((int)WAITTIMEOUT, exitContext: false);
				}
			}
			Debug.WriteLine("Print: continue drawing");
		}

		/// <summary>
		/// Paper dimensions swap in landscape; GetPageWidth picks Height when Landscape is true,
		/// which is the same swap written the other way round.
		/// </summary>
		public double GetPageHeight(GraphicsUnit units)
		{
			var PageHeight = ConvertY(IfThen(!FPageSettingsData.Landscape, FPageSettingsData.PaperSize.Height, FPageSettingsData.PaperSize.Width), GraphicsUnit.Display, units);
			return PageHeight;
		}

		public double GetPageWidth(GraphicsUnit units)
		{
			var PageWidth = ConvertX(IfThen(FPageSettingsData.Landscape, FPageSettingsData.PaperSize.Height, FPageSettingsData.PaperSize.Width), GraphicsUnit.Display, units);
			return PageWidth;
		}

		/// <summary>
		/// ConvertX and ConvertY both delegate to Convert, with no resolution specific to either
		/// axis.
		/// </summary>
		public double ConvertX(double value, GraphicsUnit fromUnits, GraphicsUnit toUnits)
		{
			var ConvertX = Convert(value, fromUnits, toUnits);
			return ConvertX;
		}

		public double ConvertY(double value, GraphicsUnit fromUnits, GraphicsUnit toUnits)
		{
			var ConvertY = Convert(value, fromUnits, toUnits);
			return ConvertY;
		}

		public PageSettings GetPageSettings()
		{
			var Result = FPageSettings;
			return Result;
		}

		/// <summary>
		/// Replaces the object, so later QueryPageSettings calls hand out this instance.
		/// </summary>
		public void SetPageSettings(PageSettings value)
		{
			FPageSettings = value;
			OnPageSettingsChanged();
		}

		/// <summary>
		/// Display is the base unit, hundredths of an inch. A conversion from any other unit first
		/// divides by that unit's ratio to reach Display, then recurses from Display to the target
		/// by multiplying. Example at 600 DPI: 1 inch becomes 1 / 0.01 = 100 Display, then 100 × 6
		/// = 600 pixels.
		/// </summary>
		public double Convert(double value, GraphicsUnit fromUnits, GraphicsUnit toUnits)
		{
			double Result = value;
			if (fromUnits != toUnits)
			{
				double ResolutionRatio;
				// The ratio belongs to whichever side is not Display; when neither is, it is the
				// source unit's ratio, and the recursive call picks the target's.
				GraphicsUnit choice0=fromUnits != GraphicsUnit.Display ? fromUnits : toUnits;
				if(choice0 == GraphicsUnit.Pixel ) {
                    // Printer pixels per hundredth of an inch; for example, 600 DPI gives 6.
                    ResolutionRatio = System.Convert.ToDouble(Resolution / 100);
                }
				else if(choice0 == GraphicsUnit.Inch         ) {
                    ResolutionRatio = System.Convert.ToDouble(0.01);
                }
                else if(choice0 == GraphicsUnit.Millimeter   ) {
                    ResolutionRatio = System.Convert.ToDouble(0.254);
                }
                else if(choice0 == GraphicsUnit.Point        ) {
                    ResolutionRatio = System.Convert.ToDouble(0.72);
                }

                else {
                    // Units without a case here use ratio 1, so they are treated like Display.
                    ResolutionRatio = 1;
                }

				// convert to display - from given unit
				if (fromUnits != GraphicsUnit.Display)
				{
					Result = Convert(System.Convert.ToDouble((value / ResolutionRatio)), GraphicsUnit.Display, toUnits);
				}
				else
				{
					Result = System.Convert.ToDouble((value * ResolutionRatio));
				}
			}

			return Result;
		}

		/// <summary>
		/// Converts a Display-unit value to printer pixels through GlobalPrinterTools, not through
		/// the Self argument.
		/// </summary>
		[TMethod(4)]
		public static double ToPrintingScale(MetaTPrinterTools Self, double value)
		{
			// Scale from screen display unit - to Printing pixel size are identical
			double ToPrintingScale = GlobalPrinterTools.ConvertX(value, GraphicsUnit.Display, GraphicsUnit.Pixel);
			return ToPrintingScale;
		}

		/// <summary>
		/// Synchronized locks on the instance while the handler is read or replaced.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnPrint()
		{
			TNotifyEvent Result = FOnPrint;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPrint(TNotifyEvent Value)
		{
			FOnPrint = Value;
		}

		/// <summary>
		/// Holds a single handler: adding replaces the current one, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnPrint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPrint(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnPrint == value)
				{
					set_OnPrint(null);
				}
			}
		}

		[Browsable(false)]
		public PrinterSettings PrinterSettings
		{
			get
			{
				PrinterSettings Result = GetPrinterSettings();
				return Result;
			}
			[param: In]
			set
			{
				// Goes through SetPrinterSettings, which may reset the page settings to the
				// printer's defaults.
				SetPrinterSettings(value);
			}
		}

		[Browsable(false)]
		public PrintDocument Document
		{
			get
			{
				var Result = FDocument;
				return Result;
			}
			// Assigning another document leaves the event handlers that the constructor wired on
			// the previous one.
			set
			{
				FDocument = value;
			}
		}

		/// <summary>
		/// Indexed by unit and exposed under the name PageWidth.
		/// </summary>
		[Browsable(false)]
		[IndexerName("PageWidth")]
		public double this[GraphicsUnit units]
		{
			get
			{
				var PageWidth = GetPageWidth(units);
				return PageWidth;
			}
		}

		/// <summary>
		/// Unit-parameterised accessors for page size, printable size and hard margins, each
		/// delegating to its Get method.
		/// </summary>
		[SpecialName]
		public double get_PageHeight(GraphicsUnit units)
		{
			var Result = GetPageHeight(units);
			return Result;
		}

		[SpecialName]
		public double get_PrintableWidth(GraphicsUnit units)
		{
			var Result = GetPrintableWidth(units);
			return Result;
		}

		[SpecialName]
		public double get_PrintableHeight(GraphicsUnit units)
		{
			var Result = GetPrintableHeight(units);
			return Result;

		}

		[SpecialName]
		public double get_HardMarginX(GraphicsUnit units)
		{
			double Result = GetHardMarginX(units);
			return Result;
		}

		[SpecialName]
		public double get_HardMarginY(GraphicsUnit units)
		{
			double Result = GetHardMarginY(units);
			return Result;
		}

		/// <summary>
		/// Zero until BeginPrint opens the DC, and zero again after ClearHandles.
		/// </summary>
		[Browsable(false)]
		[THandle]
		public IntPtr CanvasHandle
		{
			[return: THandle]
			get
			{
				var Result = FCanvasHandle;
				return Result;
			}
		}

		/// Return the resolution. Note that this is only the
		///  effective printer/device resolution.
		///  The Screen pixel size is not the effective pixel size
        [Browsable(false)]
		public double Resolution
		{
			get
			{
				var Result = GetResolution();
				return Result;
			}

		}

		[Browsable(false)]
		public bool Landscape
		{
			get
			{
				bool Result = GetLandscape();
				return Result;
			}
			[param: In]
			set
			{
				SetLandscape(value);
			}
		}

		/// <summary>
		/// Write-only; changes the shared page settings and refreshes the snapshot.
		/// </summary>
		[Browsable(false)]
		public Margins Margins
		{
			[param: In]
			set
			{
				SetMargins(value);
			}
		}

		[Browsable(false)]
		public int PixelsPerInch
		{
			get
			{
				var Result = GetPixelsPerInch();
				return Result;
			}
		}

		/// Check whether the Print Process have been Cancelled
		///  by the user
		[Browsable(false)]
		public bool PrintCancelled
		{
			get
			{
				var Result = FPrintcancelled;
				return Result;
			}
		}

		/// <summary>
		/// Free, ClassType and the static members below delegate to TObjectHelper, passing the
		/// instance or the metaclass Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4)]
		public static string ClassName(MetaTPrinterTools Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4)]
		public static bool ClassNameIs(MetaTPrinterTools Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(MetaTPrinterTools Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4)]
		public static Type ClassInfo(MetaTPrinterTools Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4)]
		public static bool InheritsFrom(MetaTPrinterTools Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4)]
		public static MemberInfo MethodAddress(MetaTPrinterTools Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4)]
		public static string MethodName(MetaTPrinterTools Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
