/*
 * Lets the user browse and edit a copy of the main train library next to the active structure's
 * trains. It reports which train was selected. The main library is replaced by the edited copy
 * only on OK.
 */
namespace Dlg_TrainLibrary.Units {
    using Borland.Vcl;
    using Diamonds.Units;
    using Language.Units;
    using Galretia.Units;
    using GalreTia.Units;
    using Dlg_TrainDefinition.Units;

    public sealed class Dlg_TrainLibrary {
        public static TLoadTrainLibraryDialog LoadTrainLibraryDialog;
        
        public static bool ShowTrainLibraryDialog(out int selectedindex) {
            bool Result = false;
            // Set before the dialog opens, so a cancel or an exception leaves the caller with -1.
            selectedindex = -1;
            TLoadTrainLibraryDialog LoadTrainLibraryDialog;
            LoadTrainLibraryDialog = new TLoadTrainLibraryDialog(Borland.Vcl.Units.Forms.Application);
            try {
                // The library is cloned, so edits stay local until OK. The project's Trains
                // collection is passed directly, without a copy.
                LoadTrainLibraryDialog.FLibLocal = MainInterface.MainFormInterface.LoadTrainLibrary.Clone();
                LoadTrainLibraryDialog.FProjLocal = MainInterface.MainFormInterface.GetActiveStructure().Trains;
                LoadTrainLibraryDialog.DlgSetup();
                if ((LoadTrainLibraryDialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)) {
                    // Swaps the edited clone in as the main library, then reads the selection from
                    // the dialog before it is freed.
                    MainInterface.MainFormInterface.LoadTrainLibrary = LoadTrainLibraryDialog.FLibLocal;
                    selectedindex = LoadTrainLibraryDialog.SelectedTrainIndex();
                    Result = true;
                }
            }
            finally {
                LoadTrainLibraryDialog.Free();
            }
            return Result;
        }
    }
}
