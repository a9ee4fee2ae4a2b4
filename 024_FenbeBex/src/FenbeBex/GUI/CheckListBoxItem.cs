/*
 * Declares TItemChecked, a callback type that takes an int index and a bool value and returns
 * nothing.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex.GUI
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.CheckListBoxItem")]
	public delegate void TItemChecked(int index, bool value);
}
