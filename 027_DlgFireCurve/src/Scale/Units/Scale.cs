/*
 * Puts the TScale component on the "Diamonds Components" palette page through Register. The static
 * constructor calls Initialize, which does nothing.
 */
using ElnoLia;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Classes;
using static Galretia.Units.GeneralTools;
using static Diamonds.Units.DrawingParameters;
using static Diamonds.Units.EnumeratedLists;
using static Diamonds.Units.ScaleInfo;

namespace Scale.Units
{
    public sealed class Scale
    {

        static Scale()
        {
            Initialize();
        }

        public static void Register()
        {
            // TScale is passed to RegisterComponents as the Instance of its nested metaclass, in a
            // one-element array.
            RegisterComponents("Diamonds Components",
                new __na21253d601aa31a4612b438b[] { TScale.MetaTScale.Instance });
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TScale TScale;

        }

    }
}
