using GalreTia;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using Galretia;
using Tests.DlgFireCurve;
using Xunit;

namespace Tests.FenbeBex
{
    /// <summary>024's smaller dialogs from their layouts, answered through the one message queue (the Gateway collection).</summary>
    [Collection("Gateway")]
    public class SmallDialogTests
    {
        /// <summary>
        /// The function editor opens over a copy of the curve (its plot clips through gdi32): a node added
        /// after the first and the stepped interpolation come back on OK; on Cancel the curve stays.
        /// </summary>
        [Fact]
        public void TheFunctionEditorHandsBackTheEditedCurveOnOk()
        {
            var data = new TFunctionData { Name = "k", Interpolation = Interpolation.Linear, Data = new[] { new doublexy { x = 20, y = 2 }, new doublexy { x = 100, y = 4 } } };
            var axes = new TAxisXY("T", "k", EUnitType.uTemperature, EUnitType.uNone);
            void Edit(Dlg_FunctionEditor.TFunctionEditorForm f)
            {
                f.tbAddAfter.Click();
                f.tbStepped.Click();
                Assert.Equal("60", f.dgvDataPoints.get_Cells(1, 2));
            }
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f => { Edit(f); f.btnCancel.Click(); }))
                Assert.False(Dlg_FunctionEditor.Units.Dlg_FunctionEditor.ShowFunctionEditor(ref data, axes, null));
            Assert.Equal(2, data.NumberOfNodes);
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f => { Edit(f); f.btnOk.Click(); }))
                Assert.True(Dlg_FunctionEditor.Units.Dlg_FunctionEditor.ShowFunctionEditor(ref data, axes, null));
            Assert.Equal(new[] { 20.0, 60, 100 }, System.Array.ConvertAll(data.Data, p => p.x));
            Assert.Equal(Interpolation.Stepped, data.Interpolation);
        }

        /// <summary>The update-library dialog: replace gives 1, a merge its check boxes' code, Cancel 0.</summary>
        [Fact]
        public void TheUpdateLibraryDialogGivesTheChosenCode()
        {
            using (new User<UpdateLib.TUpdateLibForm>(f => f.Button1.Click()))
                Assert.Equal(1, UpdateLib.Units.UpdateLib.ShowUpdateLibForm(0));
            using (new User<UpdateLib.TUpdateLibForm>(f => { f.RadioButton2.Checked = true; f.CheckBox2.Checked = true; f.Button1.Click(); }))
                Assert.Equal(3, UpdateLib.Units.UpdateLib.ShowUpdateLibForm(0));
            using (new User<UpdateLib.TUpdateLibForm>(f => f.Button2.Click()))
                Assert.Equal(0, UpdateLib.Units.UpdateLib.ShowUpdateLibForm(0));
        }

        /// <summary>The material type chooser hands back the checked type; "other" (never tested by the code) is none.</summary>
        [Fact]
        public void TheMaterialTypeChooserGivesTheCheckedType()
        {
            using (new User<MaterialTypeChooser.TMaterialTypeChooseForm>(f => { f.RadioButton3.Checked = true; f.Button1.Click(); }))
                Assert.Equal(MaterialType.Timber, MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(0));
            using (new User<MaterialTypeChooser.TMaterialTypeChooseForm>(f => { f.RadioButton4.Checked = true; f.Button1.Click(); }))
                Assert.Equal(MaterialType.NotDefined, MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(0));
        }
    }
}
