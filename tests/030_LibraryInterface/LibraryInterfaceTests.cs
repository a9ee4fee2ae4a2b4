using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Borland.Vcl.Units;
using FenbeBex;
using FenbeBex.View;
using GalreTia.Gateway.Client;
using Tests.DlgFireCurve;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.LibraryInterface
{
    [Collection("Gateway")]
    public class LibraryInterfaceTests
    {
        readonly GatewayServerFixture _server;
        public LibraryInterfaceTests(GatewayServerFixture server) { _server = server; }

        /// <summary>Runs the program in a folder holding the translation file its error box reads.</summary>
        static int Run(string args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibraryInterface.exe");
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "li" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(dir, "TaalstrBDeclarations.Txt"), "Strings|s0\tString\tx\r\n");
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, WorkingDirectory = dir }))
            {
                Assert.True(p.WaitForExit(60000));
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Fewer than four arguments, or a company that is no number (through the error box), end with
        /// exit code 2; a selector closed without a pick ends with 1, an editor run with 0.
        /// </summary>
        [Fact]
        public void ProgramModesEndWithTheirExitCodes()
        {
            Assert.Equal(2, Run("section out.xml 1"));
            Assert.Equal(2, Run("section out.xml acme settings.xml"));
            Assert.Equal(1, Run("section out.xml 1 settings.xml"));
            Assert.Equal(0, Run("sectionlib out.xml 1 settings.xml"));
        }

        /// <summary>
        /// The selector's pick path below ShowModal: the library loads the sections into the view
        /// model, the item chosen on the dialog comes back on OK, and the program writes it to the
        /// output file as UBSM XML.
        /// </summary>
        [Fact]
        public void ASectionPickedInTheSelectorIsWrittenAsUbsm()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var section = new GalreTia.TParametricSection(true) { SectionType = global::Galretia.ESectionType.SolidRectangular, DefaultName = "R 100x200", ID = Guid.NewGuid() };
            section.SetMeasurement("B", 100);
            section.SetMeasurement("H", 200);
            var bob = ModelTests.StartLoggedIn(_server, "bob");
            bob.DatabaseService.SaveParametricSection(section.Definition, new GalreTia.UBSM.Analysis.SectionProperties());
            bob.Stop();

            var model = new DelphiModel(new Host(), HostType.TypeDll, "LibraryInterface");
            TLib.Start(TLib.MetaTLib.Instance, model, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                model.RequestLogin("alice", "");
                var vm = TLib.Ops.SectionLibraryViewModel;
                Assert.True(GatewayServerFixture.Wait(() => { Forms.Application.ProcessMessages(); return vm.ItemsLoaded() && vm.GetViewList().IndexOf("R 100x200") >= 0; }));

                Guid picked;
                using (new User<TDatabaseSelectionView>(f =>
                {
                    f.ListBox1.ItemIndex = f.ListBox1.Items.IndexOf("R 100x200");
                    f.ListBox1Click(f.ListBox1);
                    Assert.IsType<global::FenbeBex.GUI.TSectionOverviewFrame>(f.pnlOverview.get_Controls(0));
                    f.btnOK.Click();
                }))
                    picked = global::FenbeBex.View.Units.LibrarySelection.SelectItemFromDatabase(vm, new IListBoxItemDrawer[] { new TDatabaseItemDrawer() },
                        global::FenbeBex.GUI.Units.FilterDrawers.SECTIONFILTERDRAWERS, global::FenbeBex.GUI.TSectionOverviewFrameDrawer.MetaTSectionOverviewFrameDrawer.Instance, false);
                Assert.Equal(section.ID, picked);

                var chosen = new GalreTia.TParametricSection(true);
                chosen.SetSection(vm.GetCompleteItem(picked));
                var file = Path.GetTempFileName();
                new GalreTia.UBSM.TUBSMIO(file).Write(new ArrayList(), new ArrayList { chosen }, new ArrayList());
                var read = new GalreTia.UBSM.TUBSMIO(file).ReadSections();
                Assert.Equal("R 100x200", ((global::Galretia.TSection)read[0]).DefaultName);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }
    }
}
