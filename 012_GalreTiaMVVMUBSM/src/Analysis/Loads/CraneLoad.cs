/*
 * Binds a crane load to its wrapped data: TrainID is a Guid read and written on the data with a
 * notification, and Tracks exposes the track wrappers; Equals compares the wrapped Data.
 */
using GalreTia.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class CraneLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.CraneLoad>, IEquatable<CraneLoad>
    {
        public bool Equals(CraneLoad other)
        {
            return (Data.Equals(other.Data));
        }

        public Guid TrainID
        {
            get { return _data.TrainID; }
            set
            {
                _data.TrainID = value;
                OnPropertyChanged("TrainID");
            }
        }

        public ObservableNotifyCollection<Track, GalreTia.UBSM.Analysis.Loads.Track> Tracks { get; private set; }

    }
}
