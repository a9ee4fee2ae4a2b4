/*
 * Opens a modal section-sets form only when at least one section is passed, and otherwise returns
 * false without showing anything. The form receives the database, the sections, a default material
 * id, a utility delegate and language settings. On OK the database and each passed section take
 * the form's values, matched by position, and true is returned.
 */
using System.ComponentModel;

using global::Borland.Vcl.Units;
using global::Diamonds;

namespace Dlg_SectionSets.Units {
    public sealed class Dlg_SectionSets {
        public static bool ShowSectionSetsForm(TSectionSetsDatabase SectionSetsDatabase, TSectionInfo[] SectionsToShow, System.Guid defaultMaterialID, TSectionUtilityRunner SectionUtilityDelegate, byte Language, string TaalboxPath) {
            TFormSectionSets TFormSectionSets;
            bool NewValue;
            int i, tend;
            NewValue = false;
            // The nested checks reduce to Length > 0, so a null or empty array skips the form.
            if (((SectionsToShow != null) ? ((SectionsToShow != null) ? SectionsToShow.Length : 0) : 0) > 0) {
                TFormSectionSets = new TFormSectionSets((Component)global::Borland.Vcl.Units.Forms.Application, SectionSetsDatabase, SectionsToShow, defaultMaterialID);
                try {
                // The delegate and language are set before ShowModal so they apply while the form
                // is shown.
                TFormSectionSets.SectionUtilityRunner = SectionUtilityDelegate;
                TFormSectionSets.SetUpLanguage(Language, TaalboxPath);
                if (TFormSectionSets.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk) {
                    SectionSetsDatabase.Assign(TFormSectionSets.SectionSetsDatabase);
                    // tend is the last index, so three sections give tend 2 and the loop runs over
                    // i = 0, 1, 2.
                    tend = ((SectionsToShow != null) ? ((SectionsToShow != null) ? SectionsToShow.Length : 0) : 0) - 1;
                    for (i = 0; i <= tend; i++) {
                        // Each caller section copies the form's entry at the same index, so both
                        // arrays must line up.
                        SectionsToShow[i].Assign(TFormSectionSets.SectionsToShow[i]);
                    }
                    NewValue = true;
                }
                } finally {
                    TFormSectionSets.Dispose();
                }
            }
            return NewValue;
        }

        private class TypeReferences {
            TFormSectionSets TFormSectionSets;
        }

        public static void UnitInitialization() {
        }

        static Dlg_SectionSets() {
            UnitInitialization();
        }
    }
}
