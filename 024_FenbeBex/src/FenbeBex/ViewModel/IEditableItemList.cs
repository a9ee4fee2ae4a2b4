/*
 * Extends IBasicItemList with cloning and with CanDelete, Add and Delete; unlike
 * IDynamicBasicItemList, Add takes a name string rather than an object.
 */
using System;
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex.ViewModel
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.EditableItemList")]
	public interface IEditableItemList : IBasicItemList, ICloneable
	{
		
		bool CanDelete(System.Guid ID);
		
		void Add(string name, System.Guid ID);
		
		void Delete(System.Guid ID);
	}
}
