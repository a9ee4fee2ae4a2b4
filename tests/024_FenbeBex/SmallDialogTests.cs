using FenbeBex;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using Galretia;
using Tests.DlgFireCurve;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.FenbeBex
{
    /// <summary>024's smaller dialogs from their layouts, answered through the one message queue (the Gateway collection).</summary>
    [Collection("Gateway")]
    public class SmallDialogTests
    {
        readonly GatewayServerFixture _server;
        public SmallDialogTests(GatewayServerFixture server) { _server = server; }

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

        /// <summary>The stand-in's answer whether a clip region is still selected (1) or none is (0).</summary>
        [System.Runtime.InteropServices.DllImport("gdi32.so")]
        static extern int GetClipRgn(System.IntPtr dc, System.IntPtr rgn);

        /// <summary>
        /// A curve of one node has no x range, so no curve is drawn in the plot box; the box's clip is
        /// removed all the same, so the axis titles and later paints outside the box are drawn.
        /// </summary>
        [Fact]
        public void TheFunctionEditorRemovesThePlotClipForASingleNode()
        {
            var data = new TFunctionData { Name = "k", Interpolation = Interpolation.Linear, Data = new[] { new doublexy { x = 20, y = 2 } } };
            var axes = new TAxisXY("T", "k", EUnitType.uTemperature, EUnitType.uNone);
            int clip = -1;
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f => { clip = GetClipRgn(f.imgGraphic.Canvas.Handle, System.IntPtr.Zero); f.btnCancel.Click(); }))
                Dlg_FunctionEditor.Units.Dlg_FunctionEditor.ShowFunctionEditor(ref data, axes, null);
            Assert.Equal(0, clip);
        }

        /// <summary>
        /// The editor opens with its curve's limits, so the curve is plotted and a press on its last node
        /// picks that node: a node can then be added before it but not after.
        /// </summary>
        [Fact]
        public void TheFunctionEditorPicksTheNodePressedAsItOpens()
        {
            var data = new TFunctionData { Name = "k", Interpolation = Interpolation.Linear, Data = new[] { new doublexy { x = 20, y = 2 }, new doublexy { x = 100, y = 4 } } };
            var axes = new TAxisXY("T", "k", EUnitType.uTemperature, EUnitType.uNone);
            bool before = false, after = true;
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f =>
            {
                int mx = Dlg_FunctionEditor.TFunctionEditorForm.mx, my = Dlg_FunctionEditor.TFunctionEditorForm.my;
                f.imgGraphicMouseDown(f.imgGraphic, Borland.Vcl.TMouseButton.mbLeft, default, mx + f.imgGraphic.Width - 2 * my, my);
                before = f.tbAddBefore.Enabled;
                after = f.tbAddAfter.Enabled;
                f.btnCancel.Click();
            }))
                Dlg_FunctionEditor.Units.Dlg_FunctionEditor.ShowFunctionEditor(ref data, axes, null);
            Assert.True(before);
            Assert.False(after);
        }

        /// <summary>
        /// Points pasted from a spreadsheet under a header row of two names: the header is skipped, the
        /// pasted points come into the curve in x order and the table shows them.
        /// </summary>
        [Fact]
        public void TheFunctionEditorSkipsAPastedHeaderRow()
        {
            var data = new TFunctionData { Name = "k", Interpolation = Interpolation.Linear, Data = new[] { new doublexy { x = 20, y = 2 }, new doublexy { x = 100, y = 4 } } };
            var axes = new TAxisXY("T", "k", EUnitType.uTemperature, EUnitType.uNone);
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f =>
            {
                // Pasted numbers are read in the current culture, as a user types them.
                Borland.Vcl.Units.Clipbrd.Clipboard().AsText = string.Format("T\tk\n600\t1\n200\t3\n1200\t{0}\n", 0.5);
                f.tbImportData.Click();
                Assert.Equal("1200", f.dgvDataPoints.get_Cells(1, f.dgvDataPoints.RowCount - 1));
                f.btnOk.Click();
            }))
                Assert.True(Dlg_FunctionEditor.Units.Dlg_FunctionEditor.ShowFunctionEditor(ref data, axes, null));
            var x = System.Array.ConvertAll(data.Data, p => p.x);
            Assert.Subset(new System.Collections.Generic.HashSet<double>(x), new System.Collections.Generic.HashSet<double> { 200, 600, 1200 });
            Assert.Equal(System.Linq.Enumerable.OrderBy(x, v => v), x);
            Assert.Equal(0.5, data.Data[data.NumberOfNodes - 1].y);
        }

        /// <summary>
        /// The thermal frame's custom conductivity of a material that has none yet: the editor starts
        /// empty, and the points pasted into it are the material's curve on OK.
        /// </summary>
        [Fact]
        public void TheFunctionEditorStartsEmptyForANewCustomCurve()
        {
            var material = new TMaterial { MaterialType = MaterialType.Concrete };
            var frame = MaterialFrameTests.ThermalFrame(material);
            frame.cbConductivityType.ItemIndex = 4;
            frame.cbConductivityType.OnChange(frame.cbConductivityType);
            using (new User<Dlg_FunctionEditor.TFunctionEditorForm>(f =>
            {
                Borland.Vcl.Units.Clipbrd.Clipboard().AsText = string.Format("20\t{0}\n1200\t{1}\n", 1.5, 0.5);
                f.tbImportData.Click();
                f.btnOk.Click();
            }))
                frame.sbEditConductivity.Click();
            var curve = material.get_CustomConductivityData(GalreTia.UBSM.General.Standards.Eurocode);
            Assert.Equal(new[] { (20.0, 1.5), (1200.0, 0.5) }, System.Array.ConvertAll(curve.Data, p => (p.x, p.y)));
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
    

        /// <summary>The splash shows the program's version: the program here is LibraryInterface.exe (the stand-in's ExeName).</summary>
        private static void ProgramBesideTheTests()
        {
            string exe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Application.exe");
            if (!System.IO.File.Exists(exe)) System.IO.File.Copy(exe.Replace("Application.exe", "LibraryInterface.exe"), exe);
        }

        /// <summary>
        /// The splash without a licence (as its caller hands it) offers the licence search but no trial (the
        /// Gateway status waits behind the choice); the search goes to the caller's licence check, which
        /// finds none, so the choice stays until "go on without" hides it.
        /// </summary>
        [Fact]
        public void TheSplashWithoutLicenceOffersTheSearchAndKeepsItsState()
        {
            ProgramBesideTheTests();
            var model = new DelphiModel(new Host(), HostType.TypeDll, "splash");
            var vm = new global::FenbeBex.ViewModel.TSplashViewModel(model, "en", "", false, false, false, true, false, false, false, true, false, new Borland.Vcl.TStringList());
            int checks = 0;
            vm.set_OnCheckLicense(s => checks++);
            using (new User<global::FenbeBex.View.TSplashForm>(f =>
            {
                Assert.True(f.RBDemo1.Visible);
                Assert.False(f.RBDemo3.Visible);
                Assert.False(f.Panel1.Visible);
                Assert.True(f.imgBackgroundNoLicense.Visible);
                f.RBDemo1.Click();
                Assert.True(f.RBDemo2.Visible);
                f.RBDemo2.Click();
                Assert.False(vm.LicenseChoiceShowing);
                f.Close();
            }))
                global::FenbeBex.View.Units.Splash.ShowSplashForm(vm);
            Assert.Equal(1, checks);
            Assert.True(vm.NoLicense);
        }

        /// <summary>The about screen shown modeless is hidden when its OK closes it, and only then freed.</summary>
        [Fact]
        public void AModelessAboutScreenIsHiddenBeforeItIsFreed()
        {
            ProgramBesideTheTests();
            var model = new DelphiModel(new Host(), HostType.TypeDll, "modeless splash");
            var vm = new global::FenbeBex.ViewModel.TSplashViewModel(model, "en", "", false, true, false, false, false, false, false, false, true, new Borland.Vcl.TStringList());
            var form = new global::FenbeBex.View.TSplashForm(Borland.Vcl.Units.Forms.Application);
            form.DlgSetup(vm);
            form.Show();
            Assert.True(form.Visible);
            bool? visibleWhenFreed = null;
            var destroy = form.OnDestroy;
            form.OnDestroy = s => { visibleWhenFreed = form.Visible; destroy(s); };
            form.imgOK.Click();
            Assert.True(vm.Closed);
            Assert.False(visibleWhenFreed);
        }

        /// <summary>The system status frame over a running Gateway lists its users; the one chosen is signed in by a click on the sign-in panel.</summary>
        [Fact]
        public void TheSystemStatusFrameSignsTheUserIn()
        {
            var model = new DelphiModel(new Host(), HostType.TypeDll, "status");
            TLib.Start(TLib.MetaTLib.Instance, model, new TLibOpSettings { libSettings = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                Assert.True(GatewayServerFixture.Wait(() => model.IsOnline));
                var frame = new global::FenbeBex.GUI.TSystemStatusFrame(null);
                frame.Setup(model, false);
                Assert.True(GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return frame.ComboBox1.Items.Count > 0; }));
                frame.ComboBox1.Text = "alice";
                frame.Panel7.Click();
                Assert.True(GatewayServerFixture.Wait(() => model.IsAuthenticated));
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }
    }
}
