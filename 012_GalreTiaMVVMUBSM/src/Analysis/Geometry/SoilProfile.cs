/*
 * Wraps a soil profile identified by a Guid: its profile type, aliased name, whether the bottom
 * layer is fixed, and its list of layers. It also carries record metadata: a version number,
 * last-change time, database status and a read-only flag.
 */
using GalreTia.MVVM.UBSM.General;
using System;
using ICSoilProfile = GalreTia.UBSM.Analysis.Geometry.SoilProfile;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class SoilProfile : NotifyObject<ICSoilProfile>, IEquatable<SoilProfile>
    {
        public bool Equals(SoilProfile other) => Data.Equals(other.Data);
        public Guid ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public GalreTia.UBSM.Analysis.Geometry.ProfileType ProfileType { get { return _data.ProfileType; } set { _data.ProfileType = value; OnPropertyChanged("ProfileType", null); } }
        public AliasedString Name { get; private set; }
        public bool BottomLayerFixed { get { return _data.BottomLayerFixed; } set { _data.BottomLayerFixed = value; OnPropertyChanged("BottomLayerFixed", null); } }
        /// <summary>
        /// Holds SoilLayer wrappers; this class neither sums their thicknesses nor checks them.
        /// </summary>
        public ObservableNotifyCollection<SoilLayer, GalreTia.UBSM.Analysis.Geometry.SoilLayer> Layers { get; private set; }
        /// <summary>
        /// Version and LastChanged are plain stored values; no setter here increments or stamps
        /// them when other properties change.
        /// </summary>
        public int Version { get { return _data.Version; } set { _data.Version = value; OnPropertyChanged("Version", null); } }
        public DateTime LastChanged { get { return _data.LastChanged; } set { _data.LastChanged = value; OnPropertyChanged("LastChanged", null); } }
        public GalreTia.UBSM.General.DatabaseStatus Status { get { return _data.Status; } set { _data.Status = value; OnPropertyChanged("Status", null); } }
        /// <summary>
        /// ReadOnly is only stored and notified; the setters in this class do not consult it and
        /// still write when it is true.
        /// </summary>
        public bool ReadOnly { get { return _data.ReadOnly; } set { _data.ReadOnly = value; OnPropertyChanged("ReadOnly", null); } }
    }
}
