/*
 * Wraps the general analysis settings as a key-value block plus a list of per-standard checks;
 * Model holds it as AnalysisSettings.
 */
using GalreTia.MVVM.UBSM.General;
using System;
using ICSettings = GalreTia.UBSM.Analysis.Settings;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class Settings : NotifyObject<ICSettings>, IEquatable<Settings>
    {
        public bool Equals(Settings other) => Data.Equals(other.Data);
        public KeyValues General { get; private set; }
        public ObservableNotifyCollection<StandardCheck, GalreTia.UBSM.Analysis.StandardCheck> StandardChecks { get; private set; }
    }
}
