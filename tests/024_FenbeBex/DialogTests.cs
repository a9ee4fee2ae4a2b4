using System.Collections;
using System.Linq;
using Borland.Vcl;
using FenbeBex;
using FenbeBex.ViewModel;
using GalreTia;
using GalreTia.UBSM.Math;
using Galretia;
using Tests.DlgFireCurve;
using Xunit;

namespace Tests.FenbeBex
{
    /// <summary>Modal dialogs answer through the one message queue, so these run apart from other tests (the Gateway collection).</summary>
    [Collection("Gateway")]
    public class DialogTests
    {
        /// <summary>
        /// The list-box selection dialog opens from its layout with the item sets checked as given;
        /// a box the user checks is handed back as selected on OK, and nothing is on Cancel.
        /// </summary>
        [Fact]
        public void TheListBoxSelectionHandsBackTheCheckedSetsOnOk()
        {
            System.Guid a = System.Guid.NewGuid(), b = System.Guid.NewGuid();
            IEditableItemList items = new ItemSetItemList.TEditableItemSetItemList(new ArrayList());
            items.Add("Beams", a);
            items.Add("Columns", b);
            var selected = new ArrayList { a };
            void Check(Dlg_ListBoxSelection.TListBoxSelection f, string name)
            {
                var list = ((global::FenbeBex.GUI.TListBoxItemsSelectionFrame)f.Panel2.get_Controls(0)).CheckListBox1;
                Assert.True(list.get_Checked(list.Items.IndexOf("Beams")));
                list.ItemIndex = list.Items.IndexOf(name);
                list.set_Checked(list.ItemIndex, true);
                list.OnClickCheck(list);
            }
            using (new User<Dlg_ListBoxSelection.TListBoxSelection>(f => { Check(f, "Columns"); f.Button2.Click(); }))
                Assert.False(Dlg_ListBoxSelection.Units.Dlg_ListBoxSelection.ShowListBoxSelection("Sets", ref items, ref selected));
            Assert.Equal(new[] { a }, selected.Cast<System.Guid>());
            using (new User<Dlg_ListBoxSelection.TListBoxSelection>(f => { Check(f, "Columns"); f.Button1.Click(); }))
                Assert.True(Dlg_ListBoxSelection.Units.Dlg_ListBoxSelection.ShowListBoxSelection("Sets", ref items, ref selected));
            Assert.Equal(new[] { a, b }, selected.Cast<System.Guid>().OrderBy(g => g != a));
        }

        /// <summary>
        /// The extended dialog box shows the buttons asked for and, with the "keep showing" option, its
        /// check box, whose tick comes back as "do not show again".
        /// </summary>
        [Fact]
        public void TheExtendedDialogBoxReportsItsKeepShowingBox()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var res = new System.Collections.Generic.Dictionary<string, object>();
            using (new User<ExtDialogBoxForm.TDialogBoxExt>(f =>
            {
                Assert.False(f.btnCancel.Visible);
                Assert.True(f.checkShow.Visible);
                f.checkShow.Checked = true;
                f.btnOK.Click();
            }))
                Assert.Equal(1, ExtDialogBoxForm.Units.ExtDialogBoxForm.ShowExtDialogBox("Title", "Message", TMsgDlgButtons.mbOK, null,
                    new[] { new ExtDialogBoxForm.RDialogOption { key = "Show keep showing", value = true } }, ref res));
            Assert.Equal(false, res["Show keep showing"]);
        }

        /// <summary>The filter menu of the library combo box: a leaf's item switches its filter and shows it checked.</summary>
        [Fact]
        public void AFilterMenuLeafSwitchesItsFilter()
        {
            var group = new TFilterNode("group");
            var leaf = new TFilter("even", v => (int)v % 2 == 0);
            group.AddChild(leaf);
            var menu = (TMenuItem)new TFilterPanel(new ArrayList { group }, null).GetMenus()[0];
            Assert.Equal("group", menu.Caption);
            menu[0].Click();
            Assert.True(leaf.Activated);
            Assert.True(menu[0].Checked);
            menu[0].Click();
            Assert.False(leaf.Activated);
        }
    }
}
