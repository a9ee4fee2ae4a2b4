/*
 * Groups a canvas with integer Width and Height and double CX, CY and Scale values, so drawing
 * code can carry them as one value.
 */
namespace Galretia.PowerConnect
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct TDesignCaracteristics
    {
        
        public int Width;
        
        public double CX;
        
        public double Scale;
        
        public int Height;
        
        public double CY;
        
        public Borland.Vcl.TCanvas ACanvas;
        
    }
}
