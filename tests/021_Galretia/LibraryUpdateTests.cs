/*
 * Drives TSectionLibraryOperations.Update against the gateway library. Adding a tapered section
 * built from two rectangles also puts both end sections into the project. Once the library has
 * saved them, updating one end in place changes its stored name. The model must be authenticated
 * and have its parametric, custom and variable section databases loaded before any update.
 */
using Galretia;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;
using Operations = GalreTia.TSectionLibraryOperations;

namespace Tests.Galretia
{
    [Collection("Gateway")]
    public class LibraryUpdateTests
    {
        readonly GatewayServerFixture _server;

        public LibraryUpdateTests(GatewayServerFixture server) { _server = server; }

        /// <summary>
        /// Each call gets a new GUID; B is fixed at 100 and only H varies, with 200 and 300 for the
        /// two ends.
        /// </summary>
        static TParametricSection Rectangle(string name, double h)
        {
            var s = new TParametricSection(true) { SectionType = ESectionType.SolidRectangular, DefaultName = name, ID = System.Guid.NewGuid() };
            s.SetMeasurement("B", 100);
            s.SetMeasurement("H", h);
            return s;
        }

        [Fact]
        public void UpdateAddsATaperedSectionWithItsEndsAndThenReplacesAnEnd()
        {
            var m = new DelphiModel(new Host(), HostType.Diamonds, "library update");
            m.Start();
            m.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            m.LoadParametricSectionDatabase();
            m.LoadCustomSectionDatabase();
            m.LoadVariableSectionDatabase();
            Assert.True(GatewayServerFixture.Wait(() => m.ParametricSectionsLoaded && m.CustomSectionsLoaded && m.VariableSectionsLoaded));

            TParametricSection begin = Rectangle("begin", 200), end = Rectangle("end", 300);
            // The variable section's data refers to its ends by ID, while TVariableSection also
            // receives the section objects themselves.
            var data = new GalreTia.UBSM.Physical.VariableSection { ID = System.Guid.NewGuid(), BeginSectionID = begin.ID, EndSectionID = end.ID };
            data.Name.Default = "tapered";
            var tapered = new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = data }, begin, end);
            Operations.Update(Operations.ic.Instance, tapered, m, true, true);
            Assert.NotNull(m.GetVariableSection(tapered.ID));
            // The begin section is stored with the Project location.
            Assert.Equal(ItemLocation.Project, m.GetParametricSection(begin.ID).Overview.Location);
            Assert.NotNull(m.GetParametricSection(end.ID));

            // The library saves the new items on its own thread: the next update finds the saved version.
            Assert.True(GatewayServerFixture.Wait(() => m.GetParametricSectionDataItem(begin.ID, begin.Version) != null));
            begin.DefaultName = "begin changed";
            Operations.Update(Operations.ic.Instance, begin, m, true);
            // Read back with version -1, the begin section now carries the changed name.
            Assert.Equal("begin changed", m.GetParametricSectionDataItem(begin.ID, -1).Definition.Name.Default);
            m.Stop();
        }
    }
}
