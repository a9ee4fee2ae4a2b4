/*
 * ConvertControlsToText sets ParentColor on edits placed directly on the form and on edits inside
 * a panel. RestoreControls clears it again and gives them a fixed colour value, which is checked
 * on the nested edit.
 */
using Borland.Vcl;
using GalreTia.Units;
using Xunit;

namespace Tests.Galretia
{
    public class ScreenOpTests
    {
        [Fact]
        public void EditsOfNestedPanelsTakeTheParentColourAndGetTheWindowColourBack()
        {
            var form = new TForm(null);
            var panel = new TPanel(form) { Parent = form };
            var inner = new TEdit(form) { Parent = panel };
            var outer = new TEdit(form) { Parent = form };
            var label = new TLabel(form) { Parent = panel };
            ScreenOp.ConvertControlsToText(form);
            Assert.True(inner.ParentColor && outer.ParentColor);
            ScreenOp.RestoreControls(form);
            Assert.False(inner.ParentColor || outer.ParentColor);
            Assert.Equal(unchecked((TColor)(-16777211)), inner.Color);
        }
    }
}
