/*
 * Splits an axis-aligned rectangle into two triangles along the diagonal from (left, top) to
 * (right, bottom): t1 takes the bottom-left corner and t2 the top-right, both sharing the
 * diagonal's ends. Results are written through the ref parameters.
 */
namespace GalreTia.Units {
    public sealed class PlateSection {
        static PlateSection()     {
            GalreTia.Units.PlateSection.Initialize();
        }
        internal static void triangulateRectangle(double left, double right, double top, double bottom, ref Galretia.TTriangle2D t1, ref Galretia.TTriangle2D t2) {
            t1.S1.x = left;
            t1.S1.y = top;
            t1.S2.x = left;
            t1.S2.y = bottom;
			t1.S3.x = right;
			t1.S3.y = bottom;
            t2.S1.x = left;
            t2.S1.y = top;
            t2.S2.x = right;
            t2.S2.y = top;
            t2.S3.x = right;
            t2.S3.y = bottom;
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.PlateSection.cs
