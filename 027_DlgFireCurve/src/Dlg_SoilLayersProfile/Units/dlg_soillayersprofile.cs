/*
 * Opens a modal editor for a list of soil layer profiles. The dialog works on deep copies and
 * changes the caller's data only when the user confirms. Each profile is copied into the form's
 * TempList, and the index correspondence array and Index are loaded into the form before DlgSetup
 * and ShowModal. On OK, the caller's list is freed and rebuilt from fresh copies of TempList. The
 * correspondence entries and Index are then copied back. On cancel, the list, Index and array are
 * all left as they were.
 */
namespace Dlg_SoilLayersProfile.Units {
    using System;
    using Borland.Vcl;
    using Borland.Delphi;
    using Galretia;
    using Galretia.Units;
    using Language.Units;
    using SavableForm.Units;
    using Diamonds;
    using Diamonds.Units;
    using Dlg_SoilLayer.Units;

    public sealed class Dlg_SoilLayersProfile {
        public static bool ShowSoilLayersProfilForm(ref TAdvList ListWithSoilLayersProfiles, ref int Index, params int[] OldIndexCorrespondance) {
            // Keeps a reference to the caller's own array so that confirmed values can be written
            // back into it. The form itself is loaded from the private clone made below.
            int[] CallerIndexCorrespondance = OldIndexCorrespondance;
            if (OldIndexCorrespondance != null) {
                OldIndexCorrespondance = (int[])OldIndexCorrespondance.Clone();
            }
            TSoilLayersProfile NewLayersProfile = null;
            TSoilLayersProfile AL_LayerProfile = null;
            int I = 0;
            bool Result = false;
            TSoilLayersProfilForm SoilLayersProfilForm = new TSoilLayersProfilForm(Borland.Vcl.Units.Forms.Application);
            try {
                I = 0;
                int stop = ListWithSoilLayersProfiles.Count - 1;
                if (stop >= I) {
                    do {
                        AL_LayerProfile = ListWithSoilLayersProfiles[I] as TSoilLayersProfile;
                        NewLayersProfile = new TSoilLayersProfile(null);
                        NewLayersProfile.Assign(AL_LayerProfile);
                        SoilLayersProfilForm.TempList.Add(NewLayersProfile);
                        I++;
                    } while (I <= stop);
                }
                // A null array gives a zero-length local array, and the copy loop below then does
                // nothing.
                SoilLayersProfilForm.LocOldIndexCorrespondance = new int[(OldIndexCorrespondance != null) ? OldIndexCorrespondance.Length : 0];
                I = 0;
                int stop1 = ((OldIndexCorrespondance != null) ? OldIndexCorrespondance.Length : 0) - 1;
                if (stop1 >= I) {
                    do {
                        SoilLayersProfilForm.LocOldIndexCorrespondance[I] = OldIndexCorrespondance[I];
                        I++;
                    } while (I <= stop1);
                }
                SoilLayersProfilForm.Index = Index;
                SoilLayersProfilForm.DlgSetup();
                if ((SoilLayersProfilForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk)) {
                    // The caller's ref variable receives a new list, so any other reference to the
                    // old list now points at a freed object.
                    TObjectHelper.Free(ListWithSoilLayersProfiles);
                    ListWithSoilLayersProfiles = new TAdvList();
                    I = 0;
                    int stop2 = SoilLayersProfilForm.TempList.Count - 1;
                    if (stop2 >= I) {
                        do {
                            AL_LayerProfile = SoilLayersProfilForm.TempList[I] as TSoilLayersProfile;
                            NewLayersProfile = new TSoilLayersProfile(null);
                            NewLayersProfile.Assign(AL_LayerProfile);
                            ListWithSoilLayersProfiles.Add(NewLayersProfile);
                            I++;
                        } while (I <= stop2);
                    }
                    I = 0;
                    // Copies back exactly as many entries as the caller's array holds, into that
                    // same array object.
                    int stop3 = ((OldIndexCorrespondance != null) ? OldIndexCorrespondance.Length : 0) - 1;
                    if (stop3 >= I) {
                        do {
                            CallerIndexCorrespondance[I] = SoilLayersProfilForm.LocOldIndexCorrespondance[I];
                            I++;
                        } while (I <= stop3);
                    }
                    Index = SoilLayersProfilForm.Index;
                    Result = true;
                }
            }
            finally {
                // Runs on every path, including exceptions, so the form is freed whether the
                // dialog was confirmed, cancelled or failed.
                SoilLayersProfilForm.Free();
            }
            return Result;
        }
    }
}
