/*
 * Value pair holding a start string and a close string, with field layout chosen by the runtime.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using System.Runtime.InteropServices;
namespace GalreTia
{
	[StructLayout(LayoutKind.Auto)]
	internal struct TXmlAppendTags
	{
		public string FClose;

		public string FStart;
	}
}
