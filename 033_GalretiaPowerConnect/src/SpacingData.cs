using GalreTia.PowerConnect.Units;

namespace GalreTia.PowerConnect
{
    /// <summary>
    /// The spacings of a line to draw (its other half is in PowerConnectLibrary.cs).
    /// </summary>
    public partial struct TLineToDraw
    {
        
        /// <summary>
        /// Copying the struct copies only this reference, so the copies share Ecart.
        /// </summary>
        public double[] Ecart;
        
    }
}
