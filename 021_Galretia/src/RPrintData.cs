/*
 * Pairs an unmanaged buffer address with its length in bytes, the form in which page data is
 * passed to Print.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

namespace GalreTia
{
	[TUnitName("GalreTia.Print")]
	[StructLayout(LayoutKind.Auto)]
	public struct RPrintData
	{
		#region Fields
		public IntPtr ptr;
		
		public int size;
		#endregion
	}
}
