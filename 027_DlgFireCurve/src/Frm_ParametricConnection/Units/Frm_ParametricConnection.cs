/*
 * Hosts the parametric connection frame unit; its static constructor only calls the empty
 * Initialize method.
 */
using System.Windows.Forms;
using Borland.Vcl;

namespace Frm_ParametricConnection.Units
{
    public sealed class Frm_ParametricConnection
    {

        static Frm_ParametricConnection()
        {
            Initialize();
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TParametricConnectionFrame TParametricConnectionFrame;

        }

    }
}
