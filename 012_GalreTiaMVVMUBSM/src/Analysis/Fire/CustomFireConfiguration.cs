/*
 * Wraps a custom fire configuration: an integer ID, a Guid for a fire section, and two child lists
 * of exposure zones and adiabatic Bezier curves. Each list is a collection that pairs a wrapper
 * type with its underlying data type.
 */
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Analysis.Fire;
using System;
using ICCustomFireConfiguration = GalreTia.UBSM.Analysis.Fire.CustomFireConfiguration;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
    public class CustomFireConfiguration : NotifyObject<ICCustomFireConfiguration>, IEquatable<CustomFireConfiguration>
    {
        public bool Equals(CustomFireConfiguration other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        /// <summary>
        /// These collections have private setters, so code outside this class cannot replace either
        /// collection instance.
        /// </summary>
        public ObservableNotifyCollection<FireExposureZone, GalreTia.UBSM.Analysis.Fire.FireExposureZone> FireExposureZones { get; private set; }
        public ObservableNotifyCollection<BezierCurve2D, GalreTia.UBSM.Math.BezierCurve2D> AdiabaticLines { get; private set; }
        public Guid CustomFireSection { get { return _data.CustomFireSection; } set { _data.CustomFireSection = value; OnPropertyChanged("CustomFireSection", null); } }
    }
}
