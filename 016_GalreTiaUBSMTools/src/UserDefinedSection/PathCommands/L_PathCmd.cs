/*
 * Represents a straight line command that appends exactly one point, its end point. In absolute
 * mode the end point is used as given; in relative mode it is added to the previous point.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    internal class L_PathCmd : PathCommand
    {
        #region Private fields

        private Vector2 _endPoint;

        #endregion // Private fields


        #region Constructor

        internal L_PathCmd(bool absoluteOtherwiseRelative, Vector2 endPoint)
            : base(CommandType.L_LINE, absoluteOtherwiseRelative)
        {
            _endPoint = endPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            Vector2 p;

            // From a previous point of (1,2) with an end point of (3,4), absolute mode gives (3,4)
            // and relative mode gives (4,6).
            if (absoluteOtherwiseRelative)
            {
                p = new Vector2(_endPoint.X, _endPoint.Y);
            }
            else
            {
                p = new Vector2(previousPoint.X + _endPoint.X, previousPoint.Y + _endPoint.Y);

            }

            points.Add(p);
        }

        #endregion // Public methods
    }
}
