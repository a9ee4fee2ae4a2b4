/*
 * Declares a byte enum of add, remove and copy actions numbered 0 to 2, and a one-method
 * IEditableList whose Edit takes an object.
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
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.CommonLibrary")]
	public enum EButtonAction : byte
	{
		baAdd,
		baRemove,
		baCopy,
	}
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.CommonLibrary")]
	public interface IEditableList
	{
		
		void Edit(object value);
	}
}
