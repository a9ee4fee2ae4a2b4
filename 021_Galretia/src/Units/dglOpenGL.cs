/*
 * Two static entry points: Finalization does nothing, and xu only calls InitStubs.
 */
namespace GalreTia.Units
{
    public sealed partial class dglOpenGL
    {
        public static void Finalization()
        {
        }

        public static void xu()
        {
            InitStubs();
        }
    }
}
