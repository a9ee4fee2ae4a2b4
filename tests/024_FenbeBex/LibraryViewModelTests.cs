using System;
using System.IO;
using FenbeBex.ViewModel;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Physical;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.FenbeBex
{
    [Collection("Gateway")]
    public class LibraryViewModelTests
    {
        private readonly GatewayServerFixture _server;

        public LibraryViewModelTests(GatewayServerFixture server) { _server = server; }

        static bool Delivered(Func<bool> condition) =>
            GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return condition(); });

        /// <summary>
        /// The material library over the Gateway: the server's materials load into the view list
        /// (when the capture form delivers the notices); Add puts a new material of the chosen type
        /// into the database, selected; Copy adds a writable copy under its own ID and the same name.
        /// </summary>
        [Fact]
        public void MaterialLibraryLoadsTheServersMaterialsAndAddsOne()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var other = Tests.Gateway.ModelTests.StartLoggedIn(_server, "bob");
            var s235 = Tests.Gateway.LibraryTests.NewMaterial("VM S235", MaterialType.Steel);
            other.DatabaseService.SaveMaterial(s235, new MaterialProperties { MaterialID = s235.ID });
            other.Stop();

            var model = new DelphiModel(new Host(), HostType.Diamonds, "library vm");
            model.Start();
            model.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => model.IsAuthenticated));
            var settings = Path.Combine(Path.GetTempPath(), "fenbebex-" + Guid.NewGuid());
            var vm = new TMaterialLibraryViewModel(model, id => false, settings, null, null, Guid.Empty);
            Assert.True(Delivered(() => vm.ItemsLoaded() && vm.GetViewListItemIndex(s235.ID) >= 0));
            Assert.Equal("VM S235", vm.GetName(s235.ID));

            int count = model.MaterialDatabase.Items.Count;
            vm.AddMaterial(MaterialType.Timber);
            Assert.Equal(count + 1, model.MaterialDatabase.Items.Count);
            var added = model.GetMaterialOverview(vm.selected);
            Assert.Equal(MaterialType.Timber, added.MaterialType);
            Assert.False(added.ReadOnly);

            vm.Copy(s235.ID);
            Assert.Equal(count + 2, model.MaterialDatabase.Items.Count);
            Assert.NotEqual(s235.ID, vm.selected);
            Assert.Equal("VM S235", model.GetMaterialOverview(vm.selected).Name.Default);
            model.Stop();
        }

        /// <summary>The material library over the Gateway with a new stainless steel in it, loaded; the view model starts with the given selection.</summary>
        TMaterialLibraryViewModel LibraryWithStainless(string name, bool selected, out DelphiModel model, out Guid stainless)
        {
            Tests.Galretia.TranslationFile.Ensure();
            var other = Tests.Gateway.ModelTests.StartLoggedIn(_server, "bob");
            var material = Tests.Gateway.LibraryTests.NewMaterial(name, MaterialType.StainlessSteel);
            other.DatabaseService.SaveMaterial(material, new MaterialProperties { MaterialID = material.ID });
            other.Stop();
            var m = model = new DelphiModel(new Host(), HostType.Diamonds, name);
            model.Start();
            model.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            stainless = material.ID;
            var vm = new TMaterialLibraryViewModel(model, id => false, Path.Combine(Path.GetTempPath(), "fenbebex-" + Guid.NewGuid()), null, null, selected ? material.ID : Guid.Empty);
            Assert.True(Delivered(() => vm.ItemsLoaded() && vm.GetViewListItemIndex(material.ID) >= 0));
            return vm;
        }

        /// <summary>The material dialog opened on a stainless steel shows its sub-type (ferritic, the first).</summary>
        [Fact]
        public void TheMaterialDialogShowsTheSubTypeOfTheStainlessSteelItOpensOn()
        {
            var vm = LibraryWithStainless("VM 1.4301", true, out var model, out _);
            int subType = -2;
            using (new Tests.DlgFireCurve.User<global::FenbeBex.View.TMaterialLibraryInterface>(f => { subType = f.cbMatSubType.ItemIndex; f.btnCancel.Click(); }))
                global::FenbeBex.View.Units.MaterialLibrary.ShowMaterialLibraryForm(vm, global::FenbeBex.GUI.Units.FilterDrawers.MATERIALFILTERDRAWERS, null);
            Assert.Equal(0, subType);
            model.Stop();
        }

        /// <summary>The material dialog opens on the initial material its caller sets, over a view model with nothing selected.</summary>
        [Fact]
        public void TheMaterialDialogOpensOnTheInitialMaterialOfItsSettings()
        {
            var vm = LibraryWithStainless("VM 1.4404", false, out var model, out var stainless);
            var settings = new global::FenbeBex.View.Units.TMaterialLibraryFormParameters { initialMaterial = stainless, stainlessSteelStandard = GalreTia.UBSM.General.Standards.EC3, stainlessSteelNormsUsed = new[] { GalreTia.UBSM.General.Standards.NotApplicable, GalreTia.UBSM.General.Standards.EC3 } };
            string shown = null;
            using (new Tests.DlgFireCurve.User<global::FenbeBex.View.TMaterialLibraryInterface>(f => { shown = f.lblName.Caption; f.btnCancel.Click(); }))
                global::FenbeBex.View.Units.MaterialLibrary.ShowMaterialLibraryForm(vm, settings, null);
            Assert.Equal("VM 1.4404", shown);
            model.Stop();
        }

        /// <summary>
        /// The section library over the Gateway: Add puts a new user-defined parametric section into
        /// the database, selected and writable, and Copy of it adds a second one with its own ID.
        /// </summary>
        [Fact]
        public void SectionLibraryAddsAndCopiesParametricSections()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var model = new DelphiModel(new Host(), HostType.Diamonds, "section library vm");
            model.Start();
            model.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => model.IsAuthenticated));
            var vm = new TSectionLibraryViewModel(model, Path.Combine(Path.GetTempPath(), "fenbebex-" + Guid.NewGuid()), null, null, Guid.Empty);
            Assert.True(Delivered(() => vm.ItemsLoaded()));

            int count = model.ParametricSectionDatabase.Items.Count;
            vm.Add();
            var added = vm.selected;
            Assert.Equal(count + 1, model.ParametricSectionDatabase.Items.Count);
            Assert.False(model.GetParametricSectionOverview(added).ReadOnly);
            vm.Copy(added);
            Assert.Equal(count + 2, model.ParametricSectionDatabase.Items.Count);
            Assert.NotEqual(added, vm.selected);
            model.Stop();
        }
    }
}
