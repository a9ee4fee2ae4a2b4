/*
 * Represents one horizontal or vertical line command, chosen through the two factory methods. The
 * command stores only the one coordinate that changes. When replayed, it takes the unchanged
 * coordinate from the previous point and appends exactly one point. The changing coordinate is
 * used as given in absolute mode and added to the previous point in relative mode.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    internal class HV_PathCmd : PathCommand
    {
        #region Private fields

        private bool _horizontalOtherwiseVertical;
        private double _endPointCoordinate;

        #endregion // Private fields


        #region Constructor

        /// <summary>
        /// The constructor is private, so the factories below are the only way to set the
        /// direction; true means horizontal.
        /// </summary>
        private HV_PathCmd(bool absoluteOtherwiseRelative, bool horizontalOtherwiseVertical, double endPointCoordinate)
            : base(horizontalOtherwiseVertical ? CommandType.H_HORIZONTAL_LINE : CommandType.V_VERTICAL_LINE, absoluteOtherwiseRelative)
        {
            _horizontalOtherwiseVertical = horizontalOtherwiseVertical;
            _endPointCoordinate = endPointCoordinate;
        }

        #endregion // Constructor


        #region Public methods

        internal static HV_PathCmd CreateHorizontalLinePathCommand(bool absoluteOtherwiseRelative, double endPointCoordinate)
        {
            return new HV_PathCmd(absoluteOtherwiseRelative, true, endPointCoordinate);
        }

        internal static HV_PathCmd CreateVerticalLinePathCommand(bool absoluteOtherwiseRelative, double endPointCoordinate)
        {
            return new HV_PathCmd(absoluteOtherwiseRelative, false, endPointCoordinate);
        }

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            if (absoluteOtherwiseRelative)
            {
                // From a previous point of (1,2) with coordinate 5, a horizontal command gives
                // (5,2) in absolute mode and (6,2) in relative mode.
                Vector2 p = _horizontalOtherwiseVertical ? new Vector2(_endPointCoordinate, previousPoint.Y) : new Vector2(previousPoint.X, _endPointCoordinate);
                points.Add(p);
            }
            else
            {
                Vector2 p = _horizontalOtherwiseVertical ? new Vector2(previousPoint.X + _endPointCoordinate, previousPoint.Y) : new Vector2(previousPoint.X, previousPoint.Y + _endPointCoordinate);
                points.Add(p);
            }
        }

        #endregion // Public methods
    }
}
