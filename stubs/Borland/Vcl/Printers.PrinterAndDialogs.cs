// Stand-in for Borland.Vcl.Printers and the print dialogs of Borland.Vcl.Dialogs (Delphi for .NET).
// A printer is a device: this one keeps its settings, page size and the pages of its print job, and
// prints nothing. The dialogs show nothing and return false (no user to press OK).
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public enum TPrinterOrientation { poPortrait, poLandscape }
	public enum TPrintRange { prAllPages, prSelection, prPageNums }
	[Flags] public enum TPrintDialogOptions { poPrintToFile = 1, poPageNums = 2, poSelection = 4, poWarning = 8, poHelp = 16, poDisablePrintToFile = 32 }

	/// <summary>The DEVMODE structure of a printer driver.</summary>
	public partial struct _devicemode { public short dmPaperLength; }

	/// <summary>
	/// The printer: an A4 page at 600 dpi (printable 4676 x 6714 dots, swapped in landscape). BeginDoc
	/// starts a job on page 1, NewPage adds a page, EndDoc ends the job.
	/// </summary>
	public partial class TPrinter : MarshalByRefObject
	{
		string FDevice = "", FDriver = "", FPort = "";
		public TPrinterOrientation Orientation { get; set; }
		public string Title { get; set; } = "";
		public TCanvas Canvas { get; } = new TCanvas();
		/// <summary>The printer's device context.</summary>
		public IntPtr Handle { get; } = (IntPtr)0x7E0;
		public bool Printing { get; private set; }
		public int PageNumber { get; private set; }
		public int PageWidth => Orientation == TPrinterOrientation.poPortrait ? 4676 : 6714;
		public int PageHeight => Orientation == TPrinterOrientation.poPortrait ? 6714 : 4676;

		public void GetPrinter(ref string ADevice, ref string ADriver, ref string APort, ref IntPtr ADeviceMode)
		{
			ADevice = FDevice; ADriver = FDriver; APort = FPort; ADeviceMode = IntPtr.Zero;
		}
		public void SetPrinter(string ADevice, string ADriver, string APort, IntPtr ADeviceMode)
		{
			FDevice = ADevice ?? ""; FDriver = ADriver ?? ""; FPort = APort ?? "";
		}
		public void BeginDoc()
		{
			if (Printing) throw new InvalidOperationException("Printing in progress");
			Printing = true; PageNumber = 1;
		}
		public void NewPage()
		{
			if (!Printing) throw new InvalidOperationException("Printer is not currently printing");
			PageNumber++;
		}
		public void EndDoc()
		{
			if (!Printing) throw new InvalidOperationException("Printer is not currently printing");
			Printing = false;
		}
	}

	public partial class TPrintDialog : Component
	{
		public TPrintDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public TPrintDialogOptions Options { get; set; }
		public int MinPage { get; set; }
		public int MaxPage { get; set; }
		public int FromPage { get; set; }
		public int ToPage { get; set; }
		public int Copies { get; set; }
		public TPrintRange PrintRange { get; set; }
		public bool Execute() => false;
	}

	public partial class TPrinterSetupDialog : Component
	{
		public TPrinterSetupDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public bool Execute() => false;
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Printers
	{
		static readonly TPrinter FPrinter = new TPrinter();
		public static TPrinter Printer() => FPrinter;
	}
}
