/*
 * Holds a plain copy of the page settings values the printing code reads, filled by Convert from a
 * .NET PageSettings, so size and margin lookups need no live object.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace GalreTia
{
	[TUnitName("GalreTia.Print")]
	[StructLayout(LayoutKind.Auto)]
	public struct RPageSettings
	{
		#region Methods
		// Convert from .NET object
		public void Convert(PageSettings value)
		{
			Landscape = value.Landscape;
			HardMarginX = value.HardMarginX;
			HardMarginY = value.HardMarginY;
			PaperSize = value.PaperSize;
			PrinterResolution = value.PrinterResolution;
			PrintableArea = value.PrintableArea;
		}
		#endregion

		#region Fields
		public bool Landscape;
		
		/// <summary>
		/// Hard margins, paper size and printable area are in hundredths of an inch, the unit
		/// TPrinterTools treats as Display.
		/// </summary>
		public double HardMarginX;
		
		public double HardMarginY;
		
		public PaperSize PaperSize;
		
		public PrinterResolution PrinterResolution;
		
		public RectangleF PrintableArea;
		#endregion
	}
}
