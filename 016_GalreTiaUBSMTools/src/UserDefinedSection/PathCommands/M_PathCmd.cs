using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    /// <summary>
    /// Move command that adds a single starting point to the path.
    /// </summary>
    internal class M_PathCmd : PathCommand
    {
        #region Private fields

        private Vector2 _startPoint;
        private Vector2 _leadBackPoint;

        #endregion // Private fields


        #region Constructor

        internal M_PathCmd(bool absoluteOtherwiseRelative, Vector2 startPoint)
            : base(CommandType.M_MOVE, absoluteOtherwiseRelative)
        {
            _startPoint = startPoint.Clone() as Vector2;
        }

        #endregion // Constructor


        #region Public properties

        /// <summary>
        /// The point this command added last, where a close command of its subpath leads back to.
        /// </summary>
        internal Vector2 LeadBackPoint
        {
            get { return _leadBackPoint; }
        }

        #endregion // Public properties


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            // In relative mode the start point is offset from the previous point; in absolute mode
            // it is used as given.
            Vector2 p = absoluteOtherwiseRelative
                ? new Vector2(_startPoint.X, _startPoint.Y)
                : new Vector2(previousPoint.X + _startPoint.X, previousPoint.Y + _startPoint.Y);
            points.Add(p);
            _leadBackPoint = p;
        }

        #endregion // Public methods
    }
}
