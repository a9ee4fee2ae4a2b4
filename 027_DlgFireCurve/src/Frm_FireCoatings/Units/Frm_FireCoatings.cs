/*
 * Only names a bool array and TFrameFireCoating in a type-reference list, and has an empty
 * initialization hook called by the static constructor.
 */
using global::Borland.Vcl.Units;
using global::Diamonds.Units;
using global::Frm_SectionCoating.Units;

namespace Frm_FireCoatings.Units {
    public sealed class Frm_FireCoatings {
        private class TypeReferences {
            bool[] TArrayBool;
            TFrameFireCoating TFrameFireCoating;
        }

        public static void UnitInitialization() {
        }

        static Frm_FireCoatings() {
            UnitInitialization();
        }
    }
}
