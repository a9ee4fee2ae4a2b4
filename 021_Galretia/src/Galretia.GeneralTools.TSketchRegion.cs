/*
 * Maps data values to canvas pixels for a region. X and Y add OffSet, multiply by Scales and
 * round, then place the result relative to Origin.
 */
namespace Galretia
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    [System.Serializable()]
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public struct TSketchRegion
    {
        public int H;
        public int W;
        public Borland.Vcl.TPoint Origin;
        public doublexy Scales;
        public doublexy OffSet;
        public string LabelX;
        public string LabelY;
        
        public int X(double v)
        {
            int result = (int)(Origin.X + 
                checked((long)System.Math.Round((v + OffSet.x) *
                    Scales.x)));
            return result;
        }

        /// <summary>
        /// Y subtracts from Origin.Y so larger values appear higher: Origin.Y 200, OffSet.y 0,
        /// Scales.y 10 and v 3 give 170.
        /// </summary>
        public int Y(double v)
        {
            int result = (int)(Origin.Y - 
                checked((long)System.Math.Round((v + OffSet.y) *
                    Scales.y)));
            return result;
        }

        static TSketchRegion()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
