/*
 * Bundles a page's metafile with the canvas that draws into it, as GetNewPage returns them.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace GalreTia
{
	[TUnitName("GalreTia.Print")]
	[StructLayout(LayoutKind.Auto)]
	public struct RPrintPage
	{
		#region Fields
		public TCanvas canvas;
		
		public TMetafile metafile;
		#endregion
	}
}
