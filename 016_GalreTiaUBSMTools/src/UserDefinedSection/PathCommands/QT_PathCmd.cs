/*
 * One class serves both quadratic Bezier commands. The isSmooth flag chooses between the smooth
 * and plain command type stored in the base. Each command keeps Clone results of a control point
 * and an end point. Callers build instances only through the two factory methods.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    internal class QT_PathCmd : PathCommand
    {
        #region Private fields

        private Vector2 _controlPoint;
        private Vector2 _endPoint;

        #endregion // Private fields


        #region Constructor

        /// <summary>
        /// The constructor is private; the factory names fix isSmooth, with true for the smooth
        /// variant.
        /// </summary>
        private QT_PathCmd(bool absoluteOtherwiseRelative, bool isSmooth, Vector2 controlPoint, Vector2 endPoint)
            : base(isSmooth ? CommandType.T_SMOOTH_QUADRATIC_BEZIER_CURVE : CommandType.Q_QUADRATIC_BEZIER_CURVE, absoluteOtherwiseRelative)
        {
            _controlPoint = controlPoint.Clone() as Vector2;
            _endPoint = endPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        #region Public methods

        internal static QT_PathCmd CreateSmoothQuadraticBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 controlPoint, Vector2 endPoint)
        {
            return new QT_PathCmd(absoluteOtherwiseRelative, true, controlPoint, endPoint);
        }

        internal static QT_PathCmd CreateQuadraticBezierCurvePathCommand(bool absoluteOtherwiseRelative, Vector2 controlPoint, Vector2 endPoint)
        {
            return new QT_PathCmd(absoluteOtherwiseRelative, false, controlPoint, endPoint);
        }

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
        }

        #endregion // Public methods
    }
}
