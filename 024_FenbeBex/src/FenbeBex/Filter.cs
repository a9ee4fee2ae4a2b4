/*
 * Declares the callback signatures and the action choice used by the FenbeBex.Filter unit; they
 * are types only, with no behavior of their own.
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
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public delegate void DCommit(object value, int index);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public delegate string DGetName(object value);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public delegate RItemSequence DLoadItems(int nr);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public delegate bool DTest(object item);
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public delegate RUpdateResult DUpdateItems(bool reset, int index, Borland.Vcl.TNotifyEvent callback);
	
	/// <summary>
	/// Byte-backed, so faSelect, faFilter and faInclude take the values 0, 1 and 2, and a default
	/// EFilterAction reads as faSelect.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Filter")]
	public enum EFilterAction : byte
	{
		faSelect,
		faFilter,
		faInclude,
	}
}
