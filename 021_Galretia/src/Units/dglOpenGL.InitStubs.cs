// Plain stand-in for the OpenGL driver's wgl extension loading (opengl32.dll, Windows only): there is no
// OpenGL driver here, so wglGetProcAddress finds no extension function and every wgl extension delegate
// (Controls_.cs) stays unassigned, as when a driver lacks the function.
namespace GalreTia.Units
{
    public sealed partial class dglOpenGL
    {
        /// <summary>Binds the wgl extension functions the driver exports: none without a driver.</summary>
        internal static void InitStubs()
        {
        }
    }
}
