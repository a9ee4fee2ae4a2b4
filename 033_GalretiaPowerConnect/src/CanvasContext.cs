/*
 * Bundles a rectangle, a point and a canvas so drawing code can pass them around as one value.
 */
namespace Galretia.PowerConnect
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct CanvasContext
    {
        
        public Borland.Vcl.TRect Zone;
        
        public Borland.Vcl.TPoint Point;
        
        public Borland.Vcl.TCanvas ACanvas;
        
    }
}
