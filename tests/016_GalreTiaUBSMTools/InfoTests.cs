/*
 * Tests the lookup helpers in GalreTia.UBSM.Tools. ModelMaterialsInfo reads material property
 * values by material ID, picking a property group by standard and falling back to the neutral
 * group. StructureInfo finds points and equal materials inside a structure's analysis models,
 * keyed by model ID. BarGroupInfo measures where a bar lies along the bar group it belongs to.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Tools;
using Xunit;

namespace Tests.GalreTiaUBSMTools
{
    public class InfoTests
    {
        static PropertyValue Value(string key, double v) => new PropertyValue { Key = key, Value = v };

        [Fact]
        public void ModelMaterialsInfoPicksTheGroupOfTheStandardAndFallsBackToTheNeutralOne()
        {
            var steel = new Material { ID = Guid.NewGuid(), MaterialType = MaterialType.Steel };
            var props = new MaterialProperties { MaterialID = steel.ID };
            var euro = new MaterialPropertyGroup { Standard = Standards.Eurocode };
            euro.Values.Add(Value("Young Modulus", 210000));
            var neutral = new MaterialPropertyGroup { Standard = Standards.NeutralGeneral };
            neutral.Values.Add(Value("Young Modulus", 200000));
            neutral.Values.Add(Value("Density", 7850));
            props.PropertyGroups.AddRange(new[] { euro, neutral });
            // Materials and their property sets are matched by MaterialID.
            var info = new ModelMaterialsInfo(new List<Material> { steel }, new List<MaterialProperties> { props });

            // With a default AnalysisStandards, the Eurocode group gives 210000. Density is absent
            // there, so it falls back to the neutral group's 7850.
            Assert.Equal(210000, info.GetYoungModulus(steel.ID, new AnalysisStandards()));
            Assert.Equal(7850, info.GetDensity(steel.ID, new AnalysisStandards()));
            // Without standards the neutral group answers; an unknown key gives 0 or null.
            Assert.Equal(200000, info.GetYoungModulus(steel.ID));
            Assert.Null(info.TryGetMaterialPropertyValue(steel.ID, "Poisson Ratio"));
            // An unknown material ID gives 0 rather than an exception.
            Assert.Equal(0, info.GetPoissonRatio(Guid.NewGuid()));
        }

        [Fact]
        public void StructureInfoAndBarGroupInfoFindPointsAndGroupDimensions()
        {
            var model = new GalreTia.UBSM.Analysis.Model { ID = Guid.NewGuid() };
            // Points 1, 2 and 3 lie on the X axis at 0, 4 and 8.
            for (int i = 0; i < 3; i++)
                model.Points.Add(new Point { ID = i + 1, Location = new Vector3 { X = 4 * i } });
            model.Bars.Add(new Bar { ID = 10, Begin = { PointID = 1 }, End = { PointID = 2 } });
            model.Bars.Add(new Bar { ID = 11, Begin = { PointID = 2 }, End = { PointID = 3 } });
            // One buckling group holds both bars, so it runs from point 1 to point 3.
            model.BarGroups.Add(new BarGroup { GroupType = BarGroupType.BucklingStrong, BarIDs = new List<int> { 10, 11 } });
            var structure = new Structure();
            structure.AnalysisModels.Add(model);

            var info = new StructureInfo(structure);
            Assert.True(info.TryGetPointLocation(3, model.ID, out Vector3 location));
            Assert.Equal(8, location.X);
            // Points are looked up within one analysis model, so another model ID finds nothing.
            Assert.False(info.TryGetPointLocation(3, Guid.NewGuid(), out _));
            Assert.False(info.TryGetPoint(9, model.ID, out _));

            var groups = new BarGroupInfo(model.BarGroups, model.Bars, model.Points);
            // Bar 11 lies in a group 8 long, starting 4 and ending 8 along it.
            Assert.True(groups.TryGetRelativeDimensions(11, BarGroupType.BucklingStrong, out double l, out double lBegin, out double lEnd));
            Assert.Equal(8, l, 9);
            Assert.Equal(4, lBegin, 9);
            Assert.Equal(8, lEnd, 9);
            // Bar 10 belongs to no torsion group, so the lookup gives just the bar itself and no
            // relative dimensions.
            Assert.Single(groups.GetBarsInGroup(10, BarGroupType.Torsion));
            Assert.False(groups.TryGetRelativeDimensions(10, BarGroupType.Torsion, out _, out _, out _));
        }

        [Fact]
        public void StructureInfoFindsAStoredMaterialWithTheSameCriticalContent()
        {
            // Builds a property set holding only a neutral Density for the given material.
            MaterialProperties Props(Guid id, double density)
            {
                var p = new MaterialProperties { MaterialID = id };
                var g = new MaterialPropertyGroup { Standard = Standards.NeutralGeneral };
                g.Values.Add(Value("Density", density));
                p.PropertyGroups.Add(g);
                return p;
            }
            var stored = new Material { ID = Guid.NewGuid(), MaterialType = MaterialType.Steel };
            stored.Name.Default = "S235";
            var model = new GalreTia.UBSM.Analysis.Model { ID = Guid.NewGuid() };
            model.MaterialProperties.Add(Props(stored.ID, 7850));
            var structure = new Structure();
            structure.PhysicalModel.Materials.Add(stored);
            structure.AnalysisModels.Add(model);
            var info = new StructureInfo(structure);

            // Name and ID are no critical content; the type and the property values are.
            var same = new Material { ID = Guid.NewGuid(), MaterialType = MaterialType.Steel };
            // The same type and density match the stored material and return its ID, even though
            // the names and IDs differ.
            Assert.True(info.HasEqualMaterial(same, Props(same.ID, 7850), model.ID, out Guid id));
            Assert.Equal(stored.ID, id);
            // A different density, a different type or an unknown model ID each gives no match.
            Assert.False(info.HasEqualMaterial(same, Props(same.ID, 7800), model.ID, out _));
            Assert.False(info.HasEqualMaterial(new Material { MaterialType = MaterialType.Concrete }, Props(same.ID, 7850), model.ID, out _));
            Assert.False(info.HasEqualMaterial(same, Props(same.ID, 7850), Guid.NewGuid(), out _));
        }
    }
}
