/*
 * Two-value byte enum where vmLibrary is 0 and vmEditor is 1, so the default is vmLibrary.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex.ViewModel
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.LibrarySelection")]
	    public enum EViewMode : byte
	{
		vmLibrary,
		vmEditor,
	}
}
