/*
 * Presents a bolt record from the data layer to bound views. Every scalar property passes reads
 * and writes straight through to _data, storing the value first and then raising PropertyChanged
 * under the property's own name. A bolt is keyed by a Guid, which is the kind of value
 * BoltAssembly.BoltID holds. Besides its geometry and thread data, a bolt carries bookkeeping
 * fields: version, last change time, database status and a read-only flag.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Bolt : NotifyObject<GalreTia.UBSM.Physical.Connections.Bolt>, IEquatable<Bolt>
    {

        /// <summary>
        /// The wrapped record's Equals decides the result, so the rules are those of the data type;
        /// other must be non-null.
        /// </summary>
        public bool Equals(Bolt other)
        {
            return Data.Equals(other.Data);
        }
        public Guid ID
        {
            get
            {
                return _data.ID;
            }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name 
		{
			get;
			private set;
		}
        /// <summary>
        /// The material Guid is stored as given, with no check that such a material exists.
        /// </summary>
        public Guid MaterialID
        {
            get
            {
                return _data.MaterialID;
            }
            set
            {
                _data.MaterialID = value;
                OnPropertyChanged("MaterialID");
            }
        }
        /// <summary>
        /// Diameter, Length, ThreadLength and ThreadPitch are doubles passed through unchanged; no
        /// range check or unit conversion is applied, so zero or negative values reach the record
        /// exactly as set.
        /// </summary>
        public double Diameter
        {
            get
            {
                return _data.Diameter;
            }
            set
            {
                _data.Diameter = value;
                OnPropertyChanged("Diameter");
            }
        }
        public double Length
        {
            get
            {
                return _data.Length;
            }
            set
            {
                _data.Length = value;
                OnPropertyChanged("Length");
            }
        }
        public double ThreadLength
        {
            get
            {
                return _data.ThreadLength;
            }
            set
            {
                _data.ThreadLength = value;
                OnPropertyChanged("ThreadLength");
            }
        }
        public BoltHeadType HeadType
        {
            get
            {
                return _data.HeadType;
            }
            set
            {
                _data.HeadType = value;
                OnPropertyChanged("HeadType");
            }
        }
        /// <summary>
        /// ThreadMethod and ThreadType take enum values from the data layer; C# enums accept
        /// undefined numeric values, and these are stored as well.
        /// </summary>
        public ThreadMethod ThreadMethod
        {
            get
            {
                return _data.ThreadMethod;
            }
            set
            {
                _data.ThreadMethod = value;
                OnPropertyChanged("ThreadMethod");
            }
        }
        public ThreadType ThreadType
        {
            get
            {
                return _data.ThreadType;
            }
            set
            {
                _data.ThreadType = value;
                OnPropertyChanged("ThreadType");
            }
        }
        public double ThreadPitch
        {
            get
            {
                return _data.ThreadPitch;
            }
            set
            {
                _data.ThreadPitch = value;
                OnPropertyChanged("ThreadPitch");
            }
        }
        /// <summary>
        /// Key-value information wrapper; the instance is fixed from outside by the private setter,
        /// though its contents can change.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}
        /// <summary>
        /// Version and LastChanged are not touched by any other setter here, so editing a dimension
        /// leaves both as they were until a caller assigns them.
        /// </summary>
        public int Version
        {
            get
            {
                return _data.Version;
            }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        public DateTime LastChanged
        {
            get
            {
                return _data.LastChanged;
            }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        /// <summary>
        /// Changing Status raises a notification only for Status, not for the other bookkeeping
        /// fields.
        /// </summary>
        public DatabaseStatus Status
        {
            get
            {
                return _data.Status;
            }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        /// <summary>
        /// ReadOnly is only a stored flag: none of the setters in this class read it, so properties
        /// can still be written while it is true.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _data.ReadOnly;
            }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }

    }
}
