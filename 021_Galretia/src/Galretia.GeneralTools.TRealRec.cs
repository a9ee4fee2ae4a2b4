/*
 * Explicit offsets overlay a double with two ints: X spans all eight bytes, L shares the first
 * four and R the last four, so writing either side changes the other.
 */
namespace Galretia
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack=1, Size=8)]
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public struct TRealRec
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public double X;
        [System.Runtime.InteropServices.FieldOffset(0)]
        public int L;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public int R;
        static TRealRec()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
