/*
 * One-method contract: Draw takes an item, a TRect, a TCanvas, its text and an enabled flag, and
 * returns a bool.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ListBoxItemDrawer")]
	public interface IListBoxItemDrawer
	{
		
		bool Draw(object obj, Borland.Vcl.TRect rect, Borland.Vcl.TCanvas c, string text, bool enabled);
	}
}
