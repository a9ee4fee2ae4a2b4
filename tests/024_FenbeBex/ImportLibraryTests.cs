using System;
using System.Collections;
using System.IO;
using FenbeBex;
using Galretia;
using GalreTia.Gateway.Client;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.FenbeBex
{
    [Collection("Gateway")]
    public class ImportLibraryTests
    {
        readonly GatewayServerFixture _server;
        public ImportLibraryTests(GatewayServerFixture server) { _server = server; }

        /// <summary>The materials of a UBSM file are imported into the library of the model the importer holds.</summary>
        [Fact]
        public void TheMaterialsOfAUbsmFileEnterTheLibrary()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var material = new TMaterial();
            material.MaterialItem.Definition.ID = Guid.NewGuid();
            material.MaterialItem.Definition.Name.Default = "Float glass imported";
            material.MaterialType = GalreTia.UBSM.Physical.MaterialType.Glass;
            // The empty temp file is only used as a name: the ".xml" path written is a different
            // file.
            var file = Path.GetTempFileName() + ".xml";
            new GalreTia.UBSM.TUBSMIO(file).Write(new ArrayList { material }, new ArrayList(), new ArrayList());

            var m = new DelphiModel(new Host(), HostType.TypeDll, "import library");
            // A fresh settings file and no defaults. TLib is stopped in finally so the next test
            // of the collection can start it.
            TLib.Start(TLib.MetaTLib.Instance, m, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                m.RequestLogin("alice", "");
                // Materials load only after login. Their notices arrive through the message queue,
                // so it is pumped while polling.
                Assert.True(GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return m.MaterialsLoaded; }));
                new ImportLibrary.TImportLibrary(m).ImportFile(file);
                // The import reaches the library asynchronously, hence the wait.
                Assert.True(GatewayServerFixture.Wait(() => m.GetMaterialOverview(material.MaterialItem.Definition.ID) != null));
                Assert.Equal("Float glass imported", m.GetMaterialOverview(material.MaterialItem.Definition.ID).Name.Default);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }
    }
}
