using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalreTia;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Components;
using GalreTia.Math.Mesh.Entities;
using GalreTia.UBSM.Physical;
using static GalreTia.UBSM.Tools.Sections;

namespace Galretia
{
    /// <summary>
    /// Geometry of the database sections: outlines and openings (016's Sections), the mesh of
    /// triangles the properties are integrated over (016's mesher, else a constrained Delaunay
    /// triangulation of the outlines by 010's Mesher), bounds, rotation and material changes.
    /// Geometry comes in metres (uDimension); uSectionDimension scales it by 1000.
    /// </summary>
    [Borland.Delphi.TUnitName("Galretia.SectionTools")]
    public partial class TSectionTools
    {
        /// <summary>A point of a polygon in section coordinates.</summary>
        public struct gw
        {
            public double x;
            public double y;
        }

        public partial class gx : Borland.Delphi.TMetaclass
        {
            public gx() { FInstanceTypeHandle = typeof(TSectionTools).TypeHandle; }
            public static readonly gx Instance = new gx();
            public static gx th => Instance;
        }

        /// <summary>The metaclass under the name 024's subclasses derive from.</summary>
        public partial class __nf0b19b00c4569babe6bd64e8 : gx { }

        public partial class MetaTSectionTools : gx
        {
            public static new readonly MetaTSectionTools Instance = new MetaTSectionTools();
        }

        /// <summary>The UBSM definitions of the parts of a custom section, nested parts included.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void GetInnerSections(gx Self, TCustomSection section, ref List<ParametricSection> parametricSections, ref List<CustomSection> customSections)
        {
            parametricSections = parametricSections ?? new List<ParametricSection>();
            customSections = customSections ?? new List<CustomSection>();
            foreach (TSection part in section.FParts)
            {
                if (part is TParametricSection p) parametricSections.Add(p.FDefinition);
                else if (part is TCustomSection c)
                {
                    customSections.Add(c.FDefinition);
                    GetInnerSections(Self, c, ref parametricSections, ref customSections);
                }
            }
        }

        /// <summary>
        /// 016's geometry names some of 021's shapes otherwise (with the same measurement names):
        /// the definition is handed on under 016's name.
        /// </summary>
        static readonly Dictionary<ParametricSectionType, ParametricSectionType> GeometryTypes = new Dictionary<ParametricSectionType, ParametricSectionType>
        {
            { ParametricSectionType.SolidRectangular, ParametricSectionType.Rectangle },
            { ParametricSectionType.SymmetricI, ParametricSectionType.IProfileQuad },
            { ParametricSectionType.T, ParametricSectionType.TProfileTapered },
            { ParametricSectionType.UnequalI, ParametricSectionType.IProfileSymmetricalTopBulge },
        };

        static ParametricSection Geometry(ParametricSection definition)
        {
            var result = (ParametricSection)definition.Clone();
            if (GeometryTypes.TryGetValue(result.SectionType, out var type)) result.SectionType = type;
            return result;
        }

        static bool TryGetOutlines(TSection section, bool geo, SectionQuality quality, out List<Polygon2D> outlines, out List<Polygon2D> openings)
        {
            Result result = Result.MISSING_SECTION;
            outlines = new List<Polygon2D>();
            openings = new List<Polygon2D>();
            if (section is TParametricSection p)
            {
                if (geo) TryGetOutlinesAndOpeningsAtGeometricCenter(Geometry(p.FDefinition), out result, out outlines, out openings, quality);
                else TryGetOutlinesAndOpeningsAtGravityCenter(Geometry(p.FDefinition), out result, out outlines, out openings, quality);
            }
            else if (section is TCustomSection c)
            {
                List<ParametricSection> ps = null;
                List<CustomSection> cs = null;
                GetInnerSections(gx.th, c, ref ps, ref cs);
                List<KeyValuePair<Guid, Polygon2D>> tagged;
                if (geo) TryGetOutlinesAndOpeningsAtGeometricCenter(c.FDefinition, ps, cs, out result, out tagged, out openings, quality);
                else TryGetOutlinesAndOpeningsAtGravityCenter(c.FDefinition, ps, cs, out result, out tagged, out openings, quality);
                outlines = tagged?.ConvertAll(kv => kv.Value);
            }
            return result == Result.SUCCESS && outlines != null;
        }

        static List<Polygon<Vector2>> AsPolygons(List<Polygon2D> list) => list == null ? new List<Polygon<Vector2>>() : list.ConvertAll(x => (Polygon<Vector2>)x);

        [Borland.Delphi.TMethod(4u)]
        public static void GetOutlines(gx Self, TSection section, ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool OnlyStructural = false, bool geo = true)
        {
            TryGetOutlines(section, geo, quality, out var o, out var h);
            outlines = AsPolygons(o);
            openings = AsPolygons(h);
        }

        [Borland.Delphi.TMethod(4u)]
        public static void GetStructuralOutlines(gx Self, TSection section, ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool geo = true) =>
            GetOutlines(Self, section, ref outlines, ref openings, quality, true, geo);

        /// <summary>The outlines and openings, and disp, the shift from the definition's origin to the centre they are placed at.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void GetOutlinesDisplacement(gx Self, TSection section, ref GalreTia.UBSM.Math.Vector2 disp, ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool OnlyStructural = false, bool geo = true)
        {
            Result result = Result.MISSING_SECTION;
            List<Polygon2D> o = null, h = null;
            disp = new GalreTia.UBSM.Math.Vector2();
            if (section is TParametricSection p)
                TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(Geometry(p.FDefinition), out disp, out result, out o, out h, quality);
            else if (section is TCustomSection c)
            {
                List<ParametricSection> ps = null;
                List<CustomSection> cs = null;
                GetInnerSections(Self, c, ref ps, ref cs);
                TryGetOutlinesAndOpeningsAtGravityCenterDisplacement(c.FDefinition, ps, cs, out disp, out result, out var tagged, out h, quality);
                o = tagged?.ConvertAll(kv => kv.Value);
            }
            outlines = AsPolygons(result == Result.SUCCESS ? o : null);
            openings = AsPolygons(result == Result.SUCCESS ? h : null);
        }

        /// <summary>
        /// The triangles of the section in the unit asked for: 016's mesh of a parametric section
        /// where it has one, else the constrained Delaunay triangulation of the outlines without
        /// the openings. The mesh lies on the outlines placed at the geometric centre, where
        /// TSection.GetBoundary finds them, as the moments are taken from the boundary's corner.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static List<TTriangle2D> GetMesh(gx Self, TSection section, SectionQuality quality, bool OnlyStructural, EUnitType unit)
        {
            double f = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, unit);
            var result = new List<TTriangle2D>();
            bool placed = TryGetOutlines(section, true, quality, out var outlines, out var openings);
            if (section is TParametricSection p && TryGetMeshTriangles(Geometry(p.FDefinition), out var triangles, quality))
            {
                // 016 meshes about its own origin: the mesh is moved so that its lowest corner is the outlines'.
                var shift = placed ? Low(outlines.SelectMany(o => Enumerable.Range(0, o.PointsCount).Select(o.GetPoint))) -
                    Low(triangles.SelectMany(t => new[] { t.Point1, t.Point2, t.Point3 })) : new Vector2();
                foreach (var t in triangles) result.Add(Triangle(t.Point1 + shift, t.Point2 + shift, t.Point3 + shift, f));
                return result;
            }
            if (!placed) return result;
            var mesher = new Mesher();
            foreach (var polygon in outlines) AddLoop(mesher.PlanarGraph, polygon);
            foreach (var polygon in openings) AddLoop(mesher.PlanarGraph, polygon);
            mesher.GenerateCDT(true);
            foreach (var t in mesher.Triangulation) result.Add(Triangle(t.VertexA, t.VertexB, t.VertexC, f));
            return result;
        }

        static Vector2 Low(IEnumerable<Vector2> points) => new Vector2(points.Min(v => v.X), points.Min(v => v.Y));

        static void AddLoop(PlanarGraph graph, Polygon2D polygon)
        {
            int n = polygon.PointsCount;
            if (n > 1 && polygon.GetPoint(0).Equals(polygon.GetPoint(n - 1))) n--;
            var vertices = new Vertex[n];
            for (int i = 0; i < n; i++)
            {
                vertices[i] = new Vertex(graph.Vertices.Count, polygon.GetPoint(i));
                graph.Vertices.Add(vertices[i]);
            }
            for (int i = 0; i < n; i++) graph.Segments.Add(new Segment(-1, vertices[i], vertices[(i + 1) % n]));
        }

        static TTriangle2D Triangle(Vector2 a, Vector2 b, Vector2 c, double f) =>
            new TTriangle2D { S1 = Point(a, f), S2 = Point(b, f), S3 = Point(c, f) };

        static doublexy Point(Vector2 v, double f) => new doublexy { x = v.X * f, y = v.Y * f };

        /// <summary>The bounds of the triangles.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void GetOutlineMax(gx Self, List<TTriangle2D> triangles, ref double XMin, ref double XMax, ref double YMin, ref double YMax)
        {
            XMin = YMin = double.PositiveInfinity;
            XMax = YMax = double.NegativeInfinity;
            foreach (var t in triangles)
                foreach (var s in new[] { t.S1, t.S2, t.S3 })
                {
                    XMin = System.Math.Min(XMin, s.x); XMax = System.Math.Max(XMax, s.x);
                    YMin = System.Math.Min(YMin, s.y); YMax = System.Math.Max(YMax, s.y);
                }
        }

        /// <summary>The bounds of the section's outlines in the unit asked for.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void GetOutlineMax(gx Self, TSection section, ref double XMin, ref double XMax, ref double YMin, ref double YMax, SectionQuality quality, EUnitType unit)
        {
            double f = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, unit);
            XMin = YMin = double.PositiveInfinity;
            XMax = YMax = double.NegativeInfinity;
            TryGetOutlines(section, false, quality, out var outlines, out _);
            foreach (var polygon in outlines)
                for (int i = 0; i < polygon.PointsCount; i++)
                {
                    var v = polygon.GetPoint(i);
                    XMin = System.Math.Min(XMin, v.X * f); XMax = System.Math.Max(XMax, v.X * f);
                    YMin = System.Math.Min(YMin, v.Y * f); YMax = System.Math.Max(YMax, v.Y * f);
                }
        }

        /// <summary>The triangles turned over angle (radians, anticlockwise) about the origin.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static List<TTriangle2D> Rotate(gx Self, List<TTriangle2D> triangles, double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            doublexy R(doublexy p) => new doublexy { x = c * p.x - s * p.y, y = s * p.x + c * p.y };
            return triangles.ConvertAll(t => new TTriangle2D { S1 = R(t.S1), S2 = R(t.S2), S3 = R(t.S3) });
        }

        /// <summary>Gives the section the material newID where it uses oldID as its default material.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void ChangeMaterial(gx Self, object section, Guid oldID, Guid newID)
        {
            if (section is TSection s && s.DefaultMaterial == oldID) s.DefaultMaterial = newID;
        }
    }
}
