// Stand-in for the ClipperLib polygon clipping library (version 6 API), which is not served:
// only the members GalreTia.Math.Geometry.Path2DTools calls, handing the work to the served
// Clipper2 package.
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

    public enum PolyType { ptSubject, ptClip }

    public enum PolyFillType { pftNonZero }

    public enum JoinType { jtMiter }

    public enum EndType { etOpenButt, etOpenSquare }

    /// <summary>
    /// Boolean operations on closed integer polygons.
    /// </summary>
    public class Clipper
    {
        private readonly Paths64 _subjects = new Paths64();
        private readonly Paths64 _clips = new Paths64();

        /// <summary>
        /// initOptions is ignored here, unlike ClipperLib, where it sets options such as reversed
        /// or strictly simple output.
        /// </summary>
        public Clipper(int initOptions = 0)
        {
        }

        /// <summary>
        /// The closed flag is ignored, so open paths are clipped as closed polygons, unlike
        /// ClipperLib; and true comes back for any non-empty list, where ClipperLib reports false
        /// when no path could be added.
        /// </summary>
        public bool AddPaths(List<List<IntPoint>> paths, PolyType polyType, bool closed)
        {
            (polyType == PolyType.ptSubject ? _subjects : _clips).AddRange(paths.Select(ToPath64));
            return paths.Count > 0;
        }

        /// <summary>
        /// Clipper2 applies one fill rule to subjects and clips alike.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            Clipper64 clipper = new Clipper64();
            clipper.AddSubject(_subjects);
            clipper.AddClip(_clips);
            Paths64 result = new Paths64();
            bool succeeded = clipper.Execute(ToClipType(clipType), FillRule.NonZero, result);
            solution.Clear();
            solution.AddRange(result.Select(FromPath64));
            return succeeded;
        }

        /// <summary>
        /// Removes the vertices lying within distance of the line through their neighbours, so
        /// near-duplicate and collinear points go.
        /// </summary>
        public static List<List<IntPoint>> CleanPolygons(List<List<IntPoint>> polys, double distance)
        {
            Paths64 paths = new Paths64(polys.Select(ToPath64));
            return Clipper2Lib.Clipper.SimplifyPaths(paths, distance, true).Select(FromPath64).ToList();
        }

        internal static Path64 ToPath64(List<IntPoint> path)
        {
            return new Path64(path.Select(p => new Point64(p.X, p.Y)));
        }

        internal static List<IntPoint> FromPath64(Path64 path)
        {
            return path.Select(p => new IntPoint(p.X, p.Y)).ToList();
        }

        private static Clipper2Lib.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
                case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
                case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
                default: return Clipper2Lib.ClipType.Xor;
            }
        }
    }

    /// <summary>
    /// Offsets (widens) integer paths.
    /// </summary>
    public class ClipperOffset
    {
        private readonly Clipper2Lib.ClipperOffset _offset;

        public ClipperOffset(double miterLimit = 2.0, double arcTolerance = 0.25)
        {
            _offset = new Clipper2Lib.ClipperOffset(miterLimit, arcTolerance, false, false);
        }

        public void AddPath(List<IntPoint> path, JoinType joinType, EndType endType)
        {
            _offset.AddPath(Clipper.ToPath64(path), Clipper2Lib.JoinType.Miter,
                endType == EndType.etOpenSquare ? Clipper2Lib.EndType.Square : Clipper2Lib.EndType.Butt);
        }

        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            Paths64 result = new Paths64();
            _offset.Execute(delta, result);
            solution = result.Select(Clipper.FromPath64).ToList();
        }
    }
}
