/*
 * Edits the parameters of a soil layer through a modal form. Nine values are copied from the layer
 * into form properties, DlgSetup is called, and then the form is shown. On OK the same nine values
 * are written back and true is returned, while Cancel leaves the layer unchanged. WithPressiometer
 * only configures the form and is never written back.
 */
using System.ComponentModel;

using global::Borland.Vcl.Units;
using global::Diamonds;

namespace Dlg_SoilLayer.Units {
    public sealed class Dlg_SoilLayer {
        /// <summary>
        /// The ref parameter lets the written-back values reach the caller's variable.
        /// </summary>
        public static bool ShowSoilLayerForm(bool WithPressiometer, ref TSoilLayer SoilLayer) {
            TSoilLayerForm TSoilLayerForm;
            bool NewValues = false;
            TSoilLayerForm = new TSoilLayerForm((Component)global::Borland.Vcl.Units.Forms.Application);
            try {
                TSoilLayerForm.WithPressiometer = WithPressiometer;
                TSoilLayerForm.LayerThickness = SoilLayer.LayerThickness;
                TSoilLayerForm.C = SoilLayer.C;
                TSoilLayerForm.A = SoilLayer.A;
                TSoilLayerForm.OCR = SoilLayer.OCR;
                TSoilLayerForm.Perc = SoilLayer.Perc;
                TSoilLayerForm.alpha = SoilLayer.alpha;
                TSoilLayerForm.E = SoilLayer.E;
                TSoilLayerForm.GammaDry = SoilLayer.GammaDry;
                TSoilLayerForm.GammaHumid = SoilLayer.GammaHumid;
                // DlgSetup runs only after every property is assigned, so it sees the full set of
                // incoming values.
                TSoilLayerForm.DlgSetup();
                if (TSoilLayerForm.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk) {
                    // The write-back order differs from the load order but covers the same nine
                    // fields.
                    SoilLayer.LayerThickness = TSoilLayerForm.LayerThickness;
                    SoilLayer.C = TSoilLayerForm.C;
                    SoilLayer.alpha = TSoilLayerForm.alpha;
                    SoilLayer.E = TSoilLayerForm.E;
                    SoilLayer.A = TSoilLayerForm.A;
                    SoilLayer.OCR = TSoilLayerForm.OCR;
                    SoilLayer.Perc = TSoilLayerForm.Perc;
                    SoilLayer.GammaDry = TSoilLayerForm.GammaDry;
                    SoilLayer.GammaHumid = TSoilLayerForm.GammaHumid;
                    NewValues = true;
                }
            }
            finally {
                // Free sits in finally so the form is released even if setup or showing throws.
                TSoilLayerForm.Free();
            }
            return NewValues;
        }

        private class TypeReferences {
            TSoilLayerForm TSoilLayerForm;
        }

        public static void UnitInitialization() {
        }

        static Dlg_SoilLayer() {
            UnitInitialization();
        }
    }
}
