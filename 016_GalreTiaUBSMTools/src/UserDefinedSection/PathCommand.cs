/*
 * Base type for one step of a section outline path: each command keeps its command type and an
 * absolute-or-relative flag. The public AddToPoints appends the step's points to a shared list. It
 * reads the list's last point as the previous point and passes that point, with the stored flag,
 * to the subclass override. Commands must therefore be replayed in path order on one list.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;


namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    internal abstract class PathCommand
    {
        internal enum CommandType
        {
            A_ELLIPTICAL_ARC,
            C_CUBIC_BEZIER_CURVE,
            H_HORIZONTAL_LINE,
            L_LINE,
            M_MOVE,
            Q_QUADRATIC_BEZIER_CURVE,
            S_SMOOTH_CUBIC_BEZIER_CURVE,
            T_SMOOTH_QUADRATIC_BEZIER_CURVE,
            V_VERTICAL_LINE,
            Z_CLOSE_PATH,
        }


        private CommandType _type;
        private bool _absoluteOtherwiseRelative;


        protected PathCommand(CommandType type, bool absoluteOtherwiseRelative)
        {
            _type = type;
            _absoluteOtherwiseRelative = absoluteOtherwiseRelative;
        }


        internal CommandType Type
        {
            get { return _type; }
        }


        /// <summary>
        /// Subclasses append their own points to the list; previousPoint is where a relative
        /// command measures its offsets from.
        /// </summary>
        protected abstract void AddToPoints(Vector2 previousPoint, bool absoluteOtherwiseRelative, int numberOfDivisionsCurvedPath, ref List<Vector2> points);


        internal void AddToPoints(int numberOfDivisionsCurvedPath, ref List<Vector2> points)
        {
            if (points != null)
            {
                // With an empty list the previous point is the origin, so a relative first command
                // is measured from (0,0).
                Vector2 p0 = points.Count > 0 ? points[points.Count - 1] : new Vector2(0.0, 0.0);
                AddToPoints(p0, _absoluteOtherwiseRelative, numberOfDivisionsCurvedPath, ref points);
            }
        }
    }
}
