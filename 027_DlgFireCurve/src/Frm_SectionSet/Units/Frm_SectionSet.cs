/*
 * Only names TFrameSectionSet in a type-reference list, and has an empty initialization hook run
 * by the static constructor.
 */
using global::Borland.Vcl.Units;
using global::Diamonds.Units;

namespace Frm_SectionSet.Units {
    public sealed class Frm_SectionSet {
        private class TypeReferences {
            TFrameSectionSet TFrameSectionSet;
        }

        public static void UnitInitialization() {
        }

        static Frm_SectionSet() {
            UnitInitialization();
        }
    }
}
