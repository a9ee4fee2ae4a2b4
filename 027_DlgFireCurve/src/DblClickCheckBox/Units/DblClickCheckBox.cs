/*
 * Puts the TDblClickCheckBox component on the "Diamonds Components" palette page through Register.
 * The static constructor calls Initialize, whose body is empty.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Classes;

namespace DblClickCheckBox.Units
{
    public sealed class DblClickCheckBox
    {

        static DblClickCheckBox()
        {
            Initialize();
        }

        public static void Register()
        {
            // The component is passed to RegisterComponents as the Instance of its nested
            // metaclass, in a one-element array.
            RegisterComponents("Diamonds Components",
                new __na21253d601aa31a4612b438b[] { TDblClickCheckBox.MetaTDblClickCheckBox.Instance });
        }

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TDblClickCheckBox TDblClickCheckBox;

        }

    }
}
