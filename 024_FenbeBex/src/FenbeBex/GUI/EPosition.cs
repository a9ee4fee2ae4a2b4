/*
 * Byte enum of four sides, numbered pLeft 0 to pBottom 3, so an uninitialized EPosition reads as
 * pLeft.
 */
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.ViewModel;
namespace FenbeBex.GUI
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.NotificationDrawer")]
	public enum EPosition : byte
	{
		pLeft,
		pRight,
		pTop,
		pBottom,
	}
}
