/*
 * Collects the path commands of one region of a section and turns them into polygons. The Add
 * methods append commands in call order. AddToContours replays them on one point list, so each
 * command builds on the point the previous one left. If a thickness was set, the points become a
 * polyline that is widened into polygons. Otherwise they form one polygon. Each result is then
 * reoriented according to whether the region is solid or an opening, and appended to the caller's
 * contours.
 */
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Tools.UserDefinedSection.PathCommands;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    internal class RegionInstruction
    {
        #region Private fields

        private string _instruction;
        private bool _isSolidOtherwiseOpening;
        /// <summary>
        /// Null means the path is a filled outline; a value makes AddToContours treat the points as
        /// an open polyline of that width.
        /// </summary>
        private double? _thickness = null;
        private List<PathCommand> _pathCommands;

        #endregion // Private fields


        #region Constructor

        internal RegionInstruction(string instruction, bool isSolidOtherwiseOpening)
        {
            _instruction = instruction ?? string.Empty;
            _isSolidOtherwiseOpening = isSolidOtherwiseOpening;
            _pathCommands = new List<PathCommand>();
        }

        #endregion // Constructor


        #region Public properties

        internal bool IsSolidOtherwiseOpening
        {
            get { return _isSolidOtherwiseOpening; }
        }

        #endregion // Public properties


        #region Public methods

        internal void SetThickness(double thickness)
        {
            _thickness = thickness;
        }


        /// <summary>
        /// The list order is the replay order, so the order of these Add calls defines the path.
        /// </summary>
        internal void AddMovePathCommand(bool absoluteOtherwiseRelative, Vector2 startPoint)
        {
            M_PathCmd newCommand = new M_PathCmd(absoluteOtherwiseRelative, startPoint);
            _pathCommands.Add(newCommand);
        }

        internal void AddLinePathCommand(bool absoluteOtherwiseRelative, Vector2 endPoint)
        {
            L_PathCmd newCommand = new L_PathCmd(absoluteOtherwiseRelative, endPoint);
            _pathCommands.Add(newCommand);
        }

        internal void AddHorizontalLinePathCommand(bool absoluteOtherwiseRelative, double xEndPointCoordinate)
        {
            HV_PathCmd pc = HV_PathCmd.CreateHorizontalLinePathCommand(absoluteOtherwiseRelative, xEndPointCoordinate);
            _pathCommands.Add(pc);
        }

        internal void AddVerticalLinePathCommand(bool absoluteOtherwiseRelative, double yEndPointCoordinate)
        {
            HV_PathCmd pc = HV_PathCmd.CreateVerticalLinePathCommand(absoluteOtherwiseRelative, yEndPointCoordinate);
            _pathCommands.Add(pc);
        }

        internal void AddEllipticalArcPathCommand(bool absoluteOtherwiseRelative, double xRadius, double yRadius, double rotationAngle, int isLargeArcFlag, int sweepDirectionFlag, Vector2 endPoint)
        {
            A_PathCmd newCommand = new A_PathCmd(absoluteOtherwiseRelative, xRadius, yRadius, rotationAngle, isLargeArcFlag, sweepDirectionFlag, endPoint);
            _pathCommands.Add(newCommand);
        }

        internal void AddClosePathCommand(bool absoluteOtherwiseRelative)
        {
            // The close command is bound to the latest move command added so far, or to null if
            // there is none, in which case it closes to the list's first point. The move's
            // lead-back point is read only during replay, after that move has run.
            Z_PathCmd newCommand = new Z_PathCmd(absoluteOtherwiseRelative, _pathCommands.FindLast(pc => pc.Type == PathCommand.CommandType.M_MOVE) as M_PathCmd);
            _pathCommands.Add(newCommand);
        }

        internal void AddCubicBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 firstControlPoint, Vector2 secondControlPoint, Vector2 endPoint)
        {
            C_PathCmd newCommand = new C_PathCmd(absoluteOtherwiseRelative, firstControlPoint, secondControlPoint, endPoint);
            _pathCommands.Add(newCommand);
        }

        internal void AddQuadraticBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 controlPoint, Vector2 endPoint)
        {
            QT_PathCmd pc = QT_PathCmd.CreateQuadraticBezierCurvePathCommand(absoluteOtherwiseRelative, controlPoint, endPoint);
            _pathCommands.Add(pc);
        }

        internal void AddSmoothQuadraticBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 controlPoint, Vector2 endPoint)
        {
            QT_PathCmd pc = QT_PathCmd.CreateSmoothQuadraticBezierCurvePathCommand(absoluteOtherwiseRelative, controlPoint, endPoint);
            _pathCommands.Add(pc);
        }

        internal void AddSmoothCubicBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 secondControlPoint, Vector2 endPoint)
        {
            S_PathCmd newCommand = new S_PathCmd(absoluteOtherwiseRelative, secondControlPoint, endPoint);
            _pathCommands.Add(newCommand);
        }

        #endregion // Public methods


        public override string ToString()
        {
            if (_thickness.HasValue)
                return string.Format("Instruction={0} - Solid={1} - Thickness={2} - Commands={3}", _instruction, _isSolidOtherwiseOpening, _thickness.Value, _pathCommands.Count);
            else
                return string.Format("Instruction={0} - Solid={1} - Commands={2}", _instruction, _isSolidOtherwiseOpening, _pathCommands.Count);
        }


        /// <summary>
        /// Reverses each polygon whose IsClockWise equals the flag: for a solid, clockwise polygons
        /// are reversed; for an opening, counterclockwise ones are.
        /// </summary>
        private static void Order(bool isSolidOtherwiseOpening, ref List<Polygon2D> polygons)
        {
            if (polygons != null && polygons.Count > 0)
            {
                polygons.ForEach(plg => { if (plg.IsClockWise == isSolidOtherwiseOpening) plg.Reverse(); });
            }
        }

        internal void AddToContours(Sections.SectionQuality quality, int numberOfDivisionsCurvedPath, ref List<Polygon2D> contours)
        {
            List<Vector2> points = new List<Vector2>();
            // All commands share this one list, and relative commands read its last point as their
            // origin.
            for (int i = 0; i < _pathCommands.Count; i++)
            {
                PathCommand pc = _pathCommands[i];
                pc.AddToPoints(numberOfDivisionsCurvedPath, ref points);
            }

            List<Polygon2D> returnPolygons;
            if (_thickness.HasValue)
            {
                PolyLine2D pll = new PolyLine2D(points.ToArray());
                // Fewer than two points cannot be widened; the region then adds nothing to the
                // contours.
                if (pll.PointsCount < 2) return;

                // Half the thickness is passed, so a thickness of 0.4 is passed as 0.2.
                returnPolygons = pll.Widen(0.5 * _thickness.Value, false);
            }
            else
            {
                Polygon2D plg = new Polygon2D(points.ToArray());
                // Fewer than three points enclose no area, so nothing is added.
                if (plg.PointsCount < 3) return;

                returnPolygons = new List<Polygon2D>(1) { plg };
            }
            Order(_isSolidOtherwiseOpening, ref returnPolygons);

            contours.AddRange(returnPolygons);
        }
    }
}
