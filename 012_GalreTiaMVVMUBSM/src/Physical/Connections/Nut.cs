/*
 * Presents a nut record to bound views. Each scalar property reads from and writes to _data, then
 * raises PropertyChanged with its own name. A nut is keyed by a Guid, the kind of value the nut ID
 * lists of bolt and anchor bolt assemblies hold. Its diameter, thread pitch, thread method and
 * thread type fields parallel those of Bolt, but nothing here checks that a nut's thread matches
 * any bolt.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Nut : NotifyObject<GalreTia.UBSM.Physical.Connections.Nut>, IEquatable<Nut> 
    {

        /// <summary>
        /// The wrapped record's Equals decides the result; a null other fails on reading Data.
        /// </summary>
        public bool Equals(Nut other)
        {
            return Data.Equals(other.Data);
        }
        /// <summary>
        /// Reassigning ID raises ID but leaves untouched any assembly lists that still hold the old
        /// Guid.
        /// </summary>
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
        /// Diameter and ThreadPitch are doubles passed through without range checks.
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
        /// Enum values, including undefined numeric ones, are stored as given.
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
        /// <summary>
        /// The material Guid is not checked against any material here.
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
        /// NutType is stored independently of the thread fields; changing it alters nothing else.
        /// </summary>
        public NutType NutType
        {
            get
            {
                return _data.NutType;
            }
            set
            {
                _data.NutType = value;
                OnPropertyChanged("NutType");
            }
        }
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}
        /// <summary>
        /// Version, LastChanged, Status and ReadOnly are bookkeeping fields that no other setter
        /// updates, so each changes only when assigned directly.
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
        /// ReadOnly is not consulted by any setter in this class.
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
