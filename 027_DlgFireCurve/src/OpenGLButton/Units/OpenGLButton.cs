/*
 * Puts the TOpenGLButton and TOpenGLSurface components on the "Diamonds Components" palette page
 * through Register. The static constructor calls the empty Initialize.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Classes;
using static Diamonds.Units.MainInterface;

namespace OpenGLButton.Units
{
    public sealed class OpenGLButton
    {

        static OpenGLButton()
        {
            Initialize();
        }

        public static void Register()
        {
            // Both components are registered in one call, each through the Instance of its nested
            // metaclass.
            RegisterComponents("Diamonds Components",
                new __na21253d601aa31a4612b438b[] { TOpenGLButton.MetaTOpenGLButton.Instance, TOpenGLSurface.MetaTOpenGLSurface.Instance });
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TOpenGLSurface TOpenGLSurface;
            static TOpenGLButton TOpenGLButton;

        }

    }
}
