/*
 * Wraps the check settings for one standard: the standard itself, a general key-value block, and
 * lists of element settings for bars and for plates.
 */
using GalreTia.MVVM.UBSM.General;
using System;
using ICStandardCheck = GalreTia.UBSM.Analysis.StandardCheck;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class StandardCheck : NotifyObject<ICStandardCheck>, IEquatable<StandardCheck>
    {
        public bool Equals(StandardCheck other) => Data.Equals(other.Data);
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard", null); } }
        public KeyValues General { get; private set; }
        /// <summary>
        /// Bars and Plates use the same ElementSettings type, and each entry carries a ReferenceID
        /// and its own key-value block.
        /// </summary>
        public ObservableNotifyCollection<ElementSettings, GalreTia.UBSM.Analysis.ElementSettings> Bars { get; private set; }
        public ObservableNotifyCollection<ElementSettings, GalreTia.UBSM.Analysis.ElementSettings> Plates { get; private set; }
    }
}
