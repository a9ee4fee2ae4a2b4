/*
 * Declares TGetNamesDelegate, a callback that takes a gateway client Model and a string and
 * returns a TStringList.
 */
using System.CodeDom.Compiler;
using GalreTia.Gateway.Client.Delphi;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.LibraryOperations")]
	public delegate Borland.Vcl.TStringList TGetNamesDelegate(GalreTia.Gateway.Client.Delphi.Model model, string l);
}
