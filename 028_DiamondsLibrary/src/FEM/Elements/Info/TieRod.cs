using System;

using GalreTia.Math.LinAlg;


namespace DiamondsLibrary.FEM.Elements.Info
{
    /// <summary>
    /// A tierod is a normal line that does not carry any compression.
    /// </summary>
    [Serializable]
    public class TieRod : LineOnOff
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="l">Line to be replaced by a tierod</param>
        public TieRod(Line l)
            :base(l)
        {
        }
        
        /// <summary>
        /// Get duplicate of this object
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Only Active is copied. The Line is shared, not cloned.
            TieRod ret = new TieRod(this.Line);
            ret.Active = this.Active;
            return ret;
        }

        /// <summary>
        /// Gets the local stiffness matrix, the stiffness matrix changes, based on
        /// the active compression parameter.
        /// </summary>
        /// <param name="deform"></param>
        /// <returns></returns>
        public override DenseMatrix LocalStiffness(double deform)
        {
            // No override of behaviour here; switching for compression is left to LineOnOff and
            // its Active state.
            return base.LocalStiffness(deform);
        }
    }
}
