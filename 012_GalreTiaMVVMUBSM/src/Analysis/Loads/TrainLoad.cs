/*
 * Wraps a train load definition: a Guid ID, a name, a length, an alignment flag, its axles and
 * fields for version, last change time, database status and read-only state. Each scalar property
 * reads and writes the wrapped data and raises a notification named after itself; equality
 * compares that Data.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.General;
using System;
using AliasedString = GalreTia.MVVM.UBSM.General.AliasedString;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class TrainLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.TrainLoad>, IEquatable<TrainLoad>
    {
        public bool Equals(TrainLoad other)
        {
            return (Data.Equals(other.Data));
        }

        public Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }

        public AliasedString Name { get; private set; }

        public double Length
        {
            get { return _data.Length; }
            set
            {
                _data.Length = value;
                OnPropertyChanged("Length");
            }
        }

        public bool IsAlignedWithLocalCS
        {
            get { return _data.IsAlignedWithLocalCS; }
            set
            {
                _data.IsAlignedWithLocalCS = value;
                OnPropertyChanged("IsAlignedWithLocalCS");
            }
        }

        public ObservableNotifyCollection<Axle, GalreTia.UBSM.Analysis.Loads.Axle> Axles { get; private set; }

        /// <summary>
        /// Not changed when other properties change; Version and LastChanged are updated only when
        /// set directly.
        /// </summary>
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }

        public DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }

        public DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// ReadOnly is only stored and announced; none of the setters here consult it, so writes
        /// still go through.
        /// </summary>
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

    }
}
