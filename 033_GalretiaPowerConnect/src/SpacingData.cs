using GalreTia.PowerConnect.Units;

namespace GalreTia.PowerConnect
{
    /// <summary>
    /// With auto layout the runtime chooses the field order, so this struct cannot be marshalled.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct SpacingData
    {
        
        /// <summary>
        /// Copying the struct copies only this reference, so the copies share Ecart.
        /// </summary>
        public double[] Ecart;
        
    }
}
