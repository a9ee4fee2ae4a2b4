using System;

namespace DiamondsLibrary.FEM.Elements
{
    /// <summary>
    /// Contains information about special end consitions of the line
    /// </summary>
    [Serializable]
    public class LineEndConditions : ICloneable
    {
        /// <summary>
        /// Forces the line primary plastic hinge to be at the end of the line (relative)
        /// </summary>
        public double RotMain;
        /// <summary>
        /// Forces the line weak hinge to be at the end of the line (relative)
        /// </summary>
        public double RotWeak;

        /// <summary>
        /// Constructor
        /// </summary>
        public LineEndConditions()
        {
            // A negative value marks that no hinge position is forced. Forced positions are
            // relative, in the range 0..1.
            RotMain = -1;
            RotWeak = -1;
        }

        /// <summary>
        /// Get duplicate of this object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            LineEndConditions ret = new LineEndConditions();
            ret.RotMain = RotMain;
            ret.RotWeak = RotWeak;
            return ret;

        }
    }
}
