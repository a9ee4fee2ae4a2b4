/*
 * Shows a train definition dialog set up from inputTrain. It returns the dialog's edited Train on
 * OK and null otherwise.
 */
namespace Dlg_TrainDefinition.Units {
    using Borland.Vcl;
    using Language.Units;
    using Galretia.Units;
    using ElnoLia.Components.Units;
    using Diamonds;
    using Diamonds.Units;
    using GalreTia.Units;

    public sealed class Dlg_TrainDefinition {
        public static TTrainDefinitionDialog TrainDefinitionDialog;
        
        public static TTrain ShowTrainDefinitionDialog(TTrain inputTrain) {
            // This local hides the static field of the same name, so the field is not assigned
            // here.
            TTrainDefinitionDialog TrainDefinitionDialog;
            TTrain Result = null;
            TrainDefinitionDialog = new TTrainDefinitionDialog(Borland.Vcl.Units.Forms.Application);
            try {
                TrainDefinitionDialog.DlgSetup(inputTrain);
                if ((TrainDefinitionDialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)) {
                    Result = TrainDefinitionDialog.Train;
                }
            }
            finally {
                // Detaches the Train's change handler before the dialog is freed, including when
                // that Train is being returned.
                TrainDefinitionDialog.Train.OnChange = null;
                TrainDefinitionDialog.Free();
            }
            return Result;
        }
    }
}
