using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    /// <summary>
    /// Close command that repeats the start point of its subpath to close the outline.
    /// </summary>
    internal class Z_PathCmd : PathCommand
    {
        #region Private fields

        private M_PathCmd _moveCommand;

        #endregion // Private fields


        #region Constructor

        internal Z_PathCmd(bool absoluteOtherwiseRelative, M_PathCmd moveCommand)
            : base(CommandType.Z_CLOSE_PATH, absoluteOtherwiseRelative)
        {
            _moveCommand = moveCommand;
        }

        #endregion // Constructor


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            // Since the Z_path_command leads back to the coordinates of the previous M-command, that movecommand should contain the 'leadback point'
            if (points != null && points.Count > 0)
            {
                // Without a move command before it, the subpath starts at the first point of the list.
                Vector2 leadBackPoint = _moveCommand != null ? _moveCommand.LeadBackPoint : points[0];
                Vector2 p = leadBackPoint.Clone() as Vector2;
                points.Add(p);
            }
        }

        #endregion // Public methods
    }
}
