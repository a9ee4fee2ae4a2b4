using System.Collections;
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
    public class DialogTests
    {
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
