/*
 * Declares a view-model contract with seven methods: directory and file-filter strings, an item
 * tree for a path, item names, Import, GetConflicts, and SolveConflicts, which returns a bool.
 */
using System.CodeDom.Compiler;
using System.Collections;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace FenbeBex.ViewModel
{
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.ImportDatabaseItems")]
	public interface IImportDatabaseItems
	{
		
		string GetInitialDirectory();
		
		string GetFileFilter();
		
		System.Collections.ArrayList GetItemTree(string path);
		
		string GetName(object value);
		
		/// <summary>
		/// Same parameter list as the View DImport delegate, so this method can serve as a DImport.
		/// </summary>
		void Import(System.Collections.ArrayList items, GalreTia.Gateway.Client.ItemLocation location);
		
		System.Collections.ArrayList GetConflicts();
		
		bool SolveConflicts(System.Collections.ArrayList items);
	}
	
	[Borland.Delphi.TUnitNameAttribute("FenbeBex.ViewModel.ImportDatabaseItems")]
	public delegate void DOnGroupsImported(System.Collections.ArrayList value);
}
