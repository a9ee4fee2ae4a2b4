/*
 * Shows a modal fire-curve form seeded with the caller's fire store, selected bars, section-sets
 * database and language settings. Only when OK is pressed and the form holds a store does it
 * replace the caller's store with a copy of it, copy the unlocked info and load the form's section
 * sets into the database. Returns true only in that case, and the form is freed on every path once
 * it is built.
 */
using global::Borland.Vcl.Units;
using global::Diamonds;

namespace Dlg_FireCurve.Units {
    public sealed class Dlg_FireCurve {
        public static bool ShowFireCurveDialog(ref TFireStore FireStore, ref IModelBar[] SelectedBars, TSectionSetsDatabase SectionSetsDatabase, byte Language, string TaalboxPath, int ViewMode) {
            TFireCurveForm TFireCurveForm;
            bool NewValue = false;
            TFireCurveForm = new TFireCurveForm(FireStore, SelectedBars, SectionSetsDatabase, Language, TaalboxPath, ViewMode);
            try {
            if (TFireCurveForm.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk && TFireCurveForm.FireStore != null) {
                if (FireStore != null) {
                    {
                        // FreeAndNil needs a ref object, so the store goes through a local and is
                        // cast back.
                        object o = FireStore;
                        global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref o);
                        FireStore = o as TFireStore;
                    }
                }
                // A clone is kept because the form, and its own store, is freed in the finally
                // block.
                FireStore = TFireCurveForm.FireStore.Clone();
                TFireCurveForm.CopyUnlockedInfo();
                SectionSetsDatabase.Assign(TFireCurveForm.SectionSetsDatabase);
                NewValue = true;
            }
            }
            finally {
                TFireCurveForm.Free();
            }
            return NewValue;
        }

        private class TypeReferences {
            TFireCurveForm TFireCurveForm;
        }

        public static void UnitInitialization() {
        }

        static Dlg_FireCurve() {
            UnitInitialization();
        }
    }
}
