/*
 * Checks Structure on its own, outside any analysis: deep cloning of structures and load cases,
 * binary file round trips, Purify's removal of repeated links, and result counts per group.
 * Several tests first run Initialize through a throwaway DiamondsModel that has no database. This
 * way cloning, writing and counting are exercised on an initialized structure as well as on a
 * freshly built one.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DiamondsLibrary;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.Geometry;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Results;
using Xunit;

namespace Tests.DiamondsLibraryTests
{
    public class StructureTests
    {
        [Fact]
        public void CloneIsDeepAndKeepsTheMeshLinked()
        {
            Structure s = Cantilever.Build();
            // The result of Initialize is not checked here. It only brings the structure into its
            // initialized state before cloning.
            new DiamondsCalculations.DiamondsModel { Model = s }.Initialize();
            Structure c = (Structure)s.Clone();
            // Moving a node in the clone must leave the source untouched. The clone's lines and
            // supports must point at the clone's own nodes.
            c.Mesh.Nodes[8].Location.Y = 1;
            Assert.Equal(0, s.Mesh.Nodes[8].Location.Y);
            Assert.Same(c.Mesh.Nodes[8], c.Mesh.Lines[7].Node2);
            Assert.Same(c.Mesh.Nodes[0], c.Mesh.Nodes[0].Support.Node);
            Assert.Equal(-Cantilever.P, c.LoadCases[0].SubLoadCases[0].NodalLoads[8].Py);
        }

        [Fact]
        public void LoadCaseCloneKeepsTheSeismicSettingsOfEachSpectrum()
        {
            // The same settings are checked on four spectrum classes, so each class's clone is
            // covered.
            foreach (SeismicResponseSpectrum srs in new SeismicResponseSpectrum[] { new SRS_UserDefined(), new SRS_NPR9998(), new SRS_NPR9998_2018(), new SRS_Undefined() })
            {
                srs.Props.PsiU = 30;
                srs.Props.WithVerticalComponent = true;
                srs.SuperpositionMethod = ModalSuperposition.CQC;
                srs.C_Displacement.X = 1.5;
                LoadCase lc = new LoadCase("Quake", ActionType.SeismicLoad) { Spectrum = srs };
                SeismicResponseSpectrum c = ((LoadCase)lc.Clone()).Spectrum;
                // Only PsiU = 30 was set, and the clone reports PsiV as 30 + 90 = 120.
                Assert.Equal(120, c.Props.PsiV);
                Assert.True(c.Props.WithVerticalComponent);
                Assert.Equal(ModalSuperposition.CQC, c.SuperpositionMethod);
                Assert.Equal(1.5, c.C_Displacement.X);
            }
        }

        [Fact]
        public void LoadCaseCloneKeepsTheShimmySettingsOfItsSubLoadCases()
        {
            LoadCase lc = Cantilever.Build().LoadCases[0];
            SubLoadCase slc = lc.SubLoadCases[0];
            slc.Phi = 0.3;
            slc.IsShimmy = true;
            slc.ShimmyDirection.Z = 1;
            slc.ShimmyPeakAcceleration = 2.5;
            SubLoadCase c = ((LoadCase)lc.Clone()).SubLoadCases[0];
            Assert.Equal(0.3, c.Phi);
            Assert.True(c.IsShimmy);
            Assert.Equal(1, c.ShimmyDirection.Z);
            Assert.Equal(2.5, c.ShimmyPeakAcceleration);
        }

        [Fact]
        public void WrittenToFileReadsBackAndAMissingFileGivesNull()
        {
            // GetTempFileName creates an empty file, and WriteToFile then fills it.
            string path = Path.GetTempFileName();
            Cantilever.Build().WriteToFile(path);
            Structure s = Structure.ReadFromFile(path);
            Assert.Equal(9, s.Mesh.Nodes.Count);
            Assert.Equal(Cantilever.Iv, s.Mesh.Lines[3].Section.Iv);
            File.Delete(path);
            // Once the file is deleted, ReadFromFile returns null rather than throwing.
            Assert.Null(Structure.ReadFromFile(path));
        }

        [Fact]
        public void CalculatedStructureReadsBackAndAFileOfAnotherTypeIsRefused()
        {
            string path = Path.GetTempFileName();
            Structure s = Cantilever.Build();
            new DiamondsCalculations.DiamondsModel { Model = s }.Initialize();
            s.WriteToFile(path);
            Structure back = Structure.ReadFromFile(path);
            // Shared references survive the round trip: the line's end node and the entry in the
            // node list are one instance.
            Assert.Same(back.Mesh.Nodes[8], back.Mesh.Lines[7].Node2);
            Assert.Equal(-Cantilever.P, back.LoadCases[0].SubLoadCases[0].NodalLoads[8].Py);

            // FileMode.Create truncates the file and a Hashtable is written in its place.
            // ReadFromFile refuses it with a SerializationException instead of returning null.
            using (FileStream fs = new FileStream(path, FileMode.Create))
                new BinaryFormatter().Serialize(fs, new Hashtable { { "Mesh", "Cantilever" } });
            Assert.Throws<SerializationException>(() => Structure.ReadFromFile(path));
            File.Delete(path);
        }

        [Fact]
        public void PurifyDropsRepeatedParentsAndMeshElements()
        {
            Structure s = Cantilever.Build(1);
            Bar bar = new Bar();
            s.Geometry.Bars.Add(bar);
            Line l = s.Mesh.Lines[0];
            // The bar is listed three times as a parent and the line twice as an element, and
            // Purify must leave one of each.
            l.GeometryParents.AddRange(new GeometryElement[] { bar, bar, bar });
            bar.MeshInfo.Elements.AddRange(new FiniteElement[] { l, l });
            s.Purify();
            Assert.Single(l.GeometryParents);
            Assert.Single(bar.MeshInfo.Elements);
        }

        [Fact]
        public void ResultCountsFollowTheGroup()
        {
            Structure s = Cantilever.Build();
            new DiamondsCalculations.DiamondsModel { Model = s }.Initialize();
            // Nine nodes give nine reactions and eight lines give two rows each. A mesh without
            // triangles, with no modal run yet, gives zero for the other two groups.
            Assert.Equal(9, s.ResultObjectCount(ResultGroup.NodalReaction));
            Assert.Equal(16, s.ResultObjectCount(ResultGroup.LineInternalForces));
            Assert.Equal(0, s.ResultObjectCount(ResultGroup.TriangleStress));
            Assert.Equal(0, s.ResultObjectCount(ResultGroup.ModalInfo));
        }
    }
}
