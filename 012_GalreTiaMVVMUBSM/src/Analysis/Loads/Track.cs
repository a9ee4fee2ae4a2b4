/*
 * Binds one track of a crane load: a mirroring flag, start and end offsets, a bar group ID and a
 * list of synchronization point IDs, all backed by the wrapped data. Scalar setters notify under
 * their own names; equality compares Data.
 */
using GalreTia.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class Track : NotifyObject<GalreTia.UBSM.Analysis.Loads.Track>, IEquatable<Track>
    {
        public bool Equals(Track other)
        {
            return (Data.Equals(other.Data));
        }

        public bool MirroredTrain
        {
            get { return _data.MirroredTrain; }
            set
            {
                _data.MirroredTrain = value;
                OnPropertyChanged("MirroredTrain");
            }
        }

        public double StartOffset
        {
            get { return _data.StartOffset; }
            set
            {
                _data.StartOffset = value;
                OnPropertyChanged("StartOffset");
            }
        }

        /// <summary>
        /// StartOffset and EndOffset are set independently with no ordering check, so a start
        /// beyond the end is stored as given.
        /// </summary>
        public double EndOffset
        {
            get { return _data.EndOffset; }
            set
            {
                _data.EndOffset = value;
                OnPropertyChanged("EndOffset");
            }
        }

        public int BarGroupID
        {
            get { return _data.BarGroupID; }
            set
            {
                _data.BarGroupID = value;
                OnPropertyChanged("BarGroupID");
            }
        }

        public ObservableNotifyCollection<intNotifyObject,int> SynchronizationPointIDs { get; private set; }

    }
}
