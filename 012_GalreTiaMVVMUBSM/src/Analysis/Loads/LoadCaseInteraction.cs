/*
 * Groups the rules between load cases: Incompatible lists incompatibility wrappers and Linked
 * lists linked-ID sets, both as collections pairing a view-model type with its data type.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class LoadCaseInteraction : NotifyObject<GalreTia.UBSM.Analysis.Loads.LoadCaseInteraction>, IEquatable<LoadCaseInteraction>
    {
        public bool Equals(LoadCaseInteraction other)
        {
            return (Data.Equals(other.Data));
        }

        public ObservableNotifyCollection<Incompatibility, GalreTia.UBSM.Analysis.Loads.Incompatibility> Incompatible { get; private set; }

        public ObservableNotifyCollection<LinkedLoadCases, GalreTia.UBSM.Analysis.Loads.LinkedLoadCases> Linked { get; private set; }

    }
}
