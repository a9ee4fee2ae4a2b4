/*
 * Exposes one bar's fire-analysis record through a change-notifying wrapper. Each property reads
 * straight from the wrapped data object. When set, it writes the value there first and then raises
 * a notification named after the property, so listeners that read back see the new value. Nothing
 * is cached in this class, and every set notifies, even when the value is unchanged.
 */
using GalreTia.MVVM.UBSM.Math;
using GalreTia.MVVM.UBSM.Structural;
using GalreTia.UBSM.Analysis.Fire;
using System;
using ICBarFireInfo = GalreTia.UBSM.Analysis.Fire.BarFireInfo;
using ICPredefinedFireConfiguration = GalreTia.UBSM.Analysis.Fire.PredefinedFireConfiguration;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
    public class BarFireInfo : NotifyObject<ICBarFireInfo>, IEquatable<BarFireInfo>
    {
        public bool Equals(BarFireInfo other) => Data.Equals(other.Data);
        public int BarID { get { return _data.BarID; } set { _data.BarID = value; OnPropertyChanged("BarID", null); } }
        public GalreTia.UBSM.Analysis.Fire.FireExposureCurveType FireExposureCurve { get { return _data.FireExposureCurve; } set { _data.FireExposureCurve = value; OnPropertyChanged("FireExposureCurve", null); } }
        /// <summary>
        /// CustomFireCurveID and FireExposureCurve are stored independently; choosing a curve type
        /// here neither clears nor checks this ID.
        /// </summary>
        public int CustomFireCurveID { get { return _data.CustomFireCurveID; } set { _data.CustomFireCurveID = value; OnPropertyChanged("CustomFireCurveID", null); } }
        public double FireExposureTime { get { return _data.FireExposureTime; } set { _data.FireExposureTime = value; OnPropertyChanged("FireExposureTime", null); } }
        public int ConfigurationID { get { return _data.ConfigurationID; } set { _data.ConfigurationID = value; OnPropertyChanged("ConfigurationID", null); } }
    }
}
