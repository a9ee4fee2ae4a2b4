using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection.PathCommands
{
    /// <summary>
    /// Close command that repeats the first point of the list to close the outline.
    /// </summary>
    internal class Z_PathCmd : PathCommand
    {
        #region Constructor

        internal Z_PathCmd(bool absoluteOtherwiseRelative)
            : base(CommandType.Z_CLOSE_PATH, absoluteOtherwiseRelative)
        { }

        #endregion // Constructor


        #region Public methods

        protected override sealed void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            // Since the Z_path_command leads back to the coordinates of the previous M-command, that movecommand should contain the 'leadback point'
            if (points != null && points.Count > 0)
            {
                // This is the very first point of the whole list, which may not be the most recent
                // move point.
                Vector2 leadBackPoint = points[0];
                Vector2 p = leadBackPoint.Clone() as Vector2;
                points.Add(p);
            }
        }

        #endregion // Public methods
    }
}
