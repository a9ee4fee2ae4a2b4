/*
 * Builds VCL menus from a tree of TMenuNode values, each holding a caption and an ArrayList of
 * child nodes. TPopupMenuDrawer.Load creates one top-level item per root node, and
 * TMenuItemDrawer.Load sets its caption and recurses into the children, so the menu mirrors the
 * tree's depth.
 */
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace FenbeBex.GUI
{
[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.MenuItemDrawer")]
public partial class TMenuNode
{
	public string name;
	public ArrayList children;

	public TMenuNode()
	{
		children = new ArrayList();
	}

	/// <summary>
	/// Free, FieldAddress and Dispatch pass straight to TObjectHelper.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.MenuItemDrawer")]
public partial class TMenuItemDrawer : TMenuItem
{

	public void Load(TMenuNode value)
	{
		int i;
		TMenuItemDrawer menuItem;

		Caption = value.name;
		// Every child must be a TMenuNode, because any other element makes the cast throw. Each
		// submenu item is owned by its parent item.
		for (i =0;i <= value.children.Count -1;i++)
		{
			menuItem = new TMenuItemDrawer(this);
			menuItem.Load((TMenuNode)value.children[i]);
			base.Add(menuItem);
		}
	}

	public TMenuItemDrawer(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}

}

[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.MenuItemDrawer")]
public partial class TPopupMenuDrawer : TPopupMenu
{

	public void Load(ArrayList value)
	{
		TMenuItemDrawer menuItem;
		int i;

		for (i =0;i <= value.Count -1;i++)
		{
			menuItem = new TMenuItemDrawer(this);
			menuItem.Load((TMenuNode)value[i]);
			Items.Add(menuItem);
		}
	}

	public TPopupMenuDrawer(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}

}
}
