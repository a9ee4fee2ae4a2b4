/*
 * Publishes the constant numberOfSaveOptions, set to 4, along with a type-reference list for the
 * save-option and savable form types. Its initialization hook is empty.
 */
using global::Borland.Vcl.Units;
using global::Diamonds.Units;

namespace SavableForm.Units {
    public sealed class SavableForm {
        public const byte numberOfSaveOptions = 4;

        private class TypeReferences {
            TFormSaveOption TFormSaveOption;
            TFormSaveOptions TFormSaveOptions;
            TSavableForm TSavableForm;
        }

        public static void UnitInitialization() {
        }

        static SavableForm() {
            UnitInitialization();
        }
    }
}
