/*
 * Declares a lookup-only item list addressed by System.Guid, with name and search-name lookups by
 * either ID or item object, and a dynamic variant that adds CanDelete, Add and Delete.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex.ViewModel
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.BasicItemList")]
	public interface IBasicItemList
	{
		
		System.Collections.Generic.List<System.Guid> GetAllItemIDs();
		
		System.Collections.ArrayList GetAllItems();
		
		object GetItem(System.Guid ID);
		
		System.Guid GetID(object value);
		
		string GetName(System.Guid ID);
		
		string GetName(object value);
		
		string GetSearchName(System.Guid ID);
		
		string GetSearchName(object value);
	}
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.BasicItemList")]
	public interface IDynamicBasicItemList : IBasicItemList
	{
		
		/// <summary>
		/// Add takes both the object and its Guid, so the caller supplies the ID rather than the
		/// list.
		/// </summary>
		bool CanDelete(System.Guid ID);
		
		void Add(object obj, System.Guid ID);
		
		void Delete(System.Guid ID);
	}
}
