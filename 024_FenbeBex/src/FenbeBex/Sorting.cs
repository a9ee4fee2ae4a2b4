/*
 * Declares TDelegatePosition, a callback that maps a System.Guid to an int.
 */
using System;
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.Sorting")]
	public delegate int TDelegatePosition(System.Guid ID);
}
