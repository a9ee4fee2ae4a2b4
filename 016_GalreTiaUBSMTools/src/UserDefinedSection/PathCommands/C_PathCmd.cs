/*
 * Represents a cubic Bezier path command. The constructor tags the base with the cubic type and
 * the absolute-or-relative flag. It keeps the values that Clone returns for the first control
 * point, the second control point and the end point.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    internal class C_PathCmd : PathCommand
    {
        #region Private fields

        private Vector2 _firstControlPoint;
        private Vector2 _secondControlPoint;
        private Vector2 _endPoint;

        #endregion // Private fields


        #region Constructor

        internal C_PathCmd(bool absoluteOtherwiseRelative, Vector2 firstControlPoint, Vector2 secondControlPoint, Vector2 endPoint)
            : base(CommandType.C_CUBIC_BEZIER_CURVE, absoluteOtherwiseRelative)
        {
            _firstControlPoint = firstControlPoint.Clone() as Vector2;
            _secondControlPoint = secondControlPoint.Clone() as Vector2;
            _endPoint = endPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        protected override void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
        }
    }
}
