/*
 * Lets the user search, check, add and remove entries of an editable item list through a check
 * list box backed by a TEditableItemCheckList view model. Each list box row carries its item's
 * Guid as its object, and the handlers use that Guid to reach the view model. The view model
 * reports item and check changes through CollectionChanged and CheckedChanged, which refresh the
 * list box and pass the change on to the single subscribed handler. Items must be assigned before
 * Selected or any user input, since the view model only exists after SetItems.
 */
using FenbeBex.ViewModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Gateway.Client;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Galretia.Units;

namespace FenbeBex.GUI
{
  [TUnitName("FenbeBex.GUI.ListBoxItemsSelection")]
  public partial class TListBoxItemsSelectionFrame : TFrame
  {
    public TPanel Panel1;
    public TEdit editSearch;
    public TCheckListBox CheckListBox1;
    public TPanel Panel2;
    public TSpeedButton btnAdd;
    public TSpeedButton btnRemove;
    internal TEditableItemCheckList viewModel;
    internal NotifyCollectionChangedEventHandler FOnSelectedChanged;
    internal NotifyCollectionChangedEventHandler FOnItemsChanged;
    /// <summary>
    /// Guard flag: handlers act only while it is true, and they clear it while working so that
    /// events raised by their own changes to the controls are ignored. It stays false until
    /// SetItems finishes.
    /// </summary>
    internal bool made;

    public void editSearchChange(Object Sender)
    {
      if (made)
      {
        made = false;
        viewModel.SetSearch(editSearch.Text);
        UpdateSearchGUI();
        made = true;
      }
    }

    public void btnAddClick(Object Sender)
    {
      string name;

      name = editSearch.Text;
      viewModel.Add(name, Guid.NewGuid());
      // Unlike the other handlers, this one leaves made set while it clears the text.
      editSearch.Text = "";
    }

    public void btnRemoveClick(Object Sender)
    {
      Guid id;

      // Guards against having no selected row (ItemIndex of -1) before reading the row's Guid.
      if (CheckListBox1.ItemIndex >= 0 && CheckListBox1.ItemIndex < CheckListBox1.Items.Count)
      {
        id = (Guid)CheckListBox1.Items.get_Objects(CheckListBox1.ItemIndex);
        viewModel.TryDelete(id);
        // After the delete attempt, the view model is rebuilt from its own item list whenever
        // CanDelete still holds for that id.
        if (viewModel.CanDelete(id))
          SetItems(viewModel.ItemList);
      }
    }

    public void CheckListBox1Click(Object Sender)
    {
      if (made)
      {
        made = false;
        UpdateRemoveGUI();
        made = true;
      }
    }

    public void editSearchEnter(Object Sender)
    {
      if (made)
      {
        made = false;
        // When no search is active the box holds the grey placeholder text, which is cleared on
        // entry so the user types into an empty box.
        if (!viewModel.Searching())
          editSearch.Text = "";
        made = true;
      }
    }

    public void editSearchExit(Object Sender)
    {
      if (made)
      {
        made = false;
        UpdateSearchGUI();
        made = true;
      }
    }

    public void CheckListBox1ClickCheck(Object Sender)
    {
      Guid id;
      bool check;

      if (made)
      {
        made = false;
        // The clicked row comes from ItemIndex, and its checkbox state is copied into the view
        // model under that row's Guid.
        id = (Guid)CheckListBox1.Items.get_Objects(CheckListBox1.ItemIndex);
        check = CheckListBox1.get_Checked(CheckListBox1.ItemIndex);
        viewModel[id] = check;
        made = true;
      }
    }

    public void CheckListBox1DrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
    {
      // Only the lowest bit of State is tested: if it is set the selection colour is used,
      // otherwise white. Text is always black and is drawn 4 pixels in from the left after the
      // rectangle is filled.
      if (((int)State & 1) != 0)
        CheckListBox1.Canvas.Brush.Color = GeneralTools.GetDiamondsSelectionColor();
      else
        CheckListBox1.Canvas.Brush.Color = Graphics.clWhite;
      CheckListBox1.Canvas.Font.Color = Graphics.clBlack;
      CheckListBox1.Canvas.FillRect(Rect);
      CheckListBox1.Canvas.TextOut(Rect.Left + 4, Rect.Top, CheckListBox1.Items.get_Strings(Index));
    }

    internal void CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
      // The list box is reloaded before UpdateSelected, because UpdateSelected reads each row's
      // Guid by index and would otherwise apply check states to stale rows.
      CheckListBox1.Items = viewModel.Items;
      UpdateRemoveGUI();
      UpdateSelected();
      if (FOnItemsChanged != null)
        FOnItemsChanged(this, e);
    }

    internal void CheckedChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
      UpdateRemoveGUI();
      UpdateSelected();
      if (FOnSelectedChanged != null)
        FOnSelectedChanged(this, e);
    }

    internal void UpdateSearchGUI()
    {
      // The add button is enabled only while a search is active. With no search and no focus the
      // box shows the placeholder, which is written while made is false, so editSearchChange
      // ignores it.
      btnAdd.Enabled = false;
      if (viewModel.Searching())
      {
        editSearch.Font.Color = Graphics.clBlack;
        btnAdd.Enabled = true;
      }
      else if (!editSearch.Focused())
      {
        editSearch.Font.Color = Graphics.clGray;
        editSearch.Text = " Search or add new group";
      }
      UpdateRemoveGUI();
    }

    internal void UpdateRemoveGUI()
    {
      btnRemove.Enabled = false;
      if (CheckListBox1.ItemIndex >= 0 && CheckListBox1.ItemIndex < CheckListBox1.Items.Count)
        btnRemove.Enabled = viewModel.CanDelete((Guid)CheckListBox1.Items.get_Objects(CheckListBox1.ItemIndex));
    }

    internal void UpdateSelected()
    {
      int i;
      int stop;

      i = 0;
      stop = CheckListBox1.Items.Count - 1;
      // For an empty list, stop is -1 and the loop body never runs.
      if (i <= stop)
        do {
          CheckListBox1.set_Checked(i, viewModel[(Guid)CheckListBox1.Items.get_Objects(i)]);
          i++;
        } while (i != stop + 1);
    }

    internal IEditableItemList GetItems() => viewModel.ItemList;

    internal ArrayList GetSelected()
    {
      ArrayList result;
      Guid id;

      result = new ArrayList();
      // Walks every id of the underlying item list rather than the list box rows. The result is
      // therefore in GetAllItemIDs order, and it is an empty list, never null, when nothing is
      // checked.
      using (System.Collections.Generic.IEnumerator<Guid> enumerator = viewModel.ItemList.GetAllItemIDs().GetEnumerator())
      do { if (!enumerator.MoveNext()) break; id = enumerator.Current;
        if (viewModel[id])
          result.Add(id);
      } while (true);
      return result;
    }

    internal void SetItems([In] IEditableItemList Value)
    {
      made = false;
      viewModel = new TEditableItemCheckList(Value);
      // Handlers are attached before Update so that notifications raised while the view model
      // fills reach this frame.
      viewModel.set_OnCollectionChanged(CollectionChanged);
      viewModel.set_OnCheckedItemsChanged(CheckedChanged);
      viewModel.Update();
      CheckListBox1.Items = viewModel.Items;
      UpdateSearchGUI();
      made = true;
    }

    internal void SetSelected([In] ArrayList Value)
    {
      made = false;
      viewModel.ClearChecked();
      // Each element is cast to Guid, so a non-Guid entry throws. A duplicate id just sets the
      // same check twice.
      foreach (Guid ID in Value)
        viewModel[ID] = true;
      made = true;
    }

    [Browsable(false)]
    public IEditableItemList Items
    {
      get => GetItems();
      [param: In]
      set => SetItems(value);
    }

    [Browsable(false)]
    public ArrayList Selected
    {
      get => GetSelected();
      [param: In]
      set => SetSelected(value);
    }

    [Browsable(false)]
    public event NotifyCollectionChangedEventHandler OnSelectedItemsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => set_OnSelectedItemsChanged(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnSelectedChanged == value) set_OnSelectedItemsChanged(null); }
    }

    [Browsable(false)]
    public event NotifyCollectionChangedEventHandler OnItemsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => set_OnItemsChanged(value);
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnItemsChanged == value) set_OnItemsChanged(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public NotifyCollectionChangedEventHandler get_OnSelectedItemsChanged() => FOnSelectedChanged;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSelectedItemsChanged(NotifyCollectionChangedEventHandler Value) => FOnSelectedChanged = Value;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public NotifyCollectionChangedEventHandler get_OnItemsChanged() => FOnItemsChanged;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnItemsChanged(NotifyCollectionChangedEventHandler Value) => FOnItemsChanged = Value;

    /// <summary>
    /// Runs the unit's class constructor before this type is first used.
    /// </summary>
    static TListBoxItemsSelectionFrame() => RuntimeHelpers.RunClassConstructor(typeof(Units.ListBoxItemsSelection).TypeHandle);
    public TListBoxItemsSelectionFrame(Component AOwner) : base(AOwner) { }
  }
}
