/*
 * Represents a smooth cubic Bezier path command. It keeps the Clone results of the second control
 * point and the end point, and tags the base with the smooth cubic type and the
 * absolute-or-relative flag.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    internal class S_PathCmd : PathCommand
    {
        #region Private fields

        private Vector2 _secondControlPoint;
        private Vector2 _endPoint;

        #endregion // Private fields


        #region Constructor

        internal S_PathCmd(bool absoluteOtherwiseRelative, Vector2 secondControlPoint, Vector2 endPoint)
            : base(CommandType.S_SMOOTH_CUBIC_BEZIER_CURVE, absoluteOtherwiseRelative)
        {
            _secondControlPoint = secondControlPoint.Clone() as Vector2;
            _endPoint = endPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
        }

        #endregion // Public methods
    }
}
