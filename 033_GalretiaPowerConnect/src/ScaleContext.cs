namespace Galretia.PowerConnect
{
    /// <summary>
    /// With auto layout the runtime chooses the field order, so this struct cannot be marshalled.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ScaleContext
    {
        
        public int Width;
        
        public double CenterX;
        
        public double Scale;
        
        public int Height;
        
        public double CenterY;
        
        public Borland.Vcl.TCanvas ACanvas;
        
    }
}
