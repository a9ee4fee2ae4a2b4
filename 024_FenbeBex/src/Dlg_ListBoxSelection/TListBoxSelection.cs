/*
 * Hosts the item selection frame in a dialog. Setup builds the frame inside Panel2 and hands it
 * the item list and the selected ids. The frame edits them, and Save copies both back to the
 * caller. Setup must run before the form is activated, because FormActivate focuses the frame's
 * search box.
 */
using Borland.Delphi;
using Borland.Vcl;
using FenbeBex.GUI;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FenbeBex.ViewModel;
using Borland.Vcl.Units;

namespace Dlg_ListBoxSelection
{
  [TUnitName("Dlg_ListBoxSelection")]
  public partial class TListBoxSelection : TForm
  {
    public TPanel Panel2;
    public TPanel Panel3;
    public TButton Button1;
    public TButton Button2;
    internal TListBoxItemsSelectionFrame frm;

    public void FormActivate(Object Sender) => frm.editSearch.SetFocus();

    protected override void CreateWnd()
    {
      base.CreateWnd();
      Windows.SendMessage(Handle, 128, 1, IntPtr.Zero);
    }

    protected override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.ExStyle = Params.ExStyle | 1 | 256;
    }

    // ตัวจัดการให้เลือก ฯลฯ
    public void Setup(IEditableItemList items, ArrayList selected)
    {
      // The frame is created here rather than with the form, so frm stays null until Setup is
      // called.
      frm = new TListBoxItemsSelectionFrame(this);
      frm.Parent = Panel2;
      frm.Align = TAlign.alClient;
      // Items must be assigned before Selected, because the frame's Selected setter works on the
      // view model that the Items setter creates.
      frm.Items = items;
      frm.Selected = selected;
    }

    // บันทึก
    public void Save(ref IEditableItemList items, ref ArrayList selected)
    {
      items = frm.Items;
      selected = frm.Selected;
    }

    /// <summary>
    /// Runs the unit's class constructor before this type is first used.
    /// </summary>
    static TListBoxSelection() => RuntimeHelpers.RunClassConstructor(typeof(Units.Dlg_ListBoxSelection).TypeHandle);

    public TListBoxSelection(System.ComponentModel.Component AOwner) : base(AOwner) { }

    [TIdentifier("CreateNew")]
    public TListBoxSelection(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 b) : base(AOwner, Dummy, b) { }
  }
}
