/*
 * Shows a modal list box selection dialog with the given title and items, and writes the choices
 * back only when it closes with OK.
 */
using System.Collections;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.ViewModel;
namespace Dlg_ListBoxSelection.Units
{
	public static class Dlg_ListBoxSelection
	{
		public static TListBoxSelection ListBoxSelection;
		
		public static bool ShowListBoxSelection(string title, ref IEditableItemList items, ref ArrayList selected)
		{
		    bool result;
		    TListBoxSelection test=new TListBoxSelection(Forms.Application);
		    result = false;
		    try{
		        test.Caption = title;
		        test.Setup(items, selected);
		        if (test.ShowModal() == Controls.mrOk){
		            test.Save(ref items, ref selected);
		            result = true;
		        }
		    } finally{
		        // Runs even if setup or showing throws, so the form is always freed.
		        test.Destroy();
		    }
		    return result;
		}
	}
}
