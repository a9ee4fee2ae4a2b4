/*
 * Implements IImportDatabaseItems with fixed sample data: a set starting folder, an mdb file
 * filter, a small item tree, and one conflict. The tree mixes KeyValuePair groups, each holding a
 * TStringList of sizes, with a bare string item; GetName returns the group key or the string
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using Borland.Vcl;
using GalreTia;
using Galretia;
using GalreTia.Gateway.Client;
using Borland.Delphi;

namespace FenbeBex.ViewModel
{
	#region TTestImportDatabaseItems
	public partial class TTestImportDatabaseItems : IImportDatabaseItems
	{
		public string GetInitialDirectory()
		{
			return @"C:\Users\exampleuser\Documents\Diamonds\Version2015r0";
		}
		
		public string GetFileFilter()
		{
			TStringList files = new TStringList();
			
			// Pairs the description with the extension as its object, for ToFilter to turn into a
			// filter string.
			files.AddObject("mdb files", "mdb");
			
			return Units.ImportDatabaseItems.ToFilter(files);
		}

		public ArrayList GetItemTree(string path)
		{
			TStringList sizes;

			ArrayList items = new ArrayList();
			
			sizes = new TStringList();
			sizes.Add("IPE 120");
			sizes.Add("IPE 160");
			items.Add(new KeyValuePair<string, object>("IPE", sizes));
			
			sizes = new TStringList();
			sizes.Add("HEA 100");
			sizes.Add("HEA 600");
			items.Add(new KeyValuePair<string, object>("HEA", sizes));
			
			 items.Add("SADEF");
			
			 return items;
		}

		/// <summary>
		/// Returns null for values that are neither a string nor a string-keyed pair.
		/// </summary>
		public string GetName(object value)
		{
			string name = default(string);
			
			if (value is string)
			{
				name = (string)value;
			}
			else if (value is KeyValuePair<string, object>)
			{
				name = ((KeyValuePair<string, object>)value).Key;
			}
			
			return name;
		}

		public void Import(ArrayList items, GalreTia.Gateway.Client.ItemLocation location)
		{
			
		}

		public ArrayList GetConflicts()
		{
			TStringList description;

			ArrayList conflicts = new ArrayList();
			
			description = new TStringList();
			description.Add("description line 1");
			description.Add("description line 2");
			
			// The single sample conflict has a two-line description and a null conflict object.
			RConflict conflict = new RConflict();
			
			conflict.description = description;
			conflict.conflict = null;
			
			conflicts.Add(conflict);
			
			return conflicts;
		}
		
		public bool SolveConflicts(ArrayList items)
		{
			return true;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	#endregion
}
