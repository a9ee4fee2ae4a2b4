/*
 * Binds a washer record to views. ID, Diameter, MaterialID, WasherType and the bookkeeping fields
 * read from and write to _data, and each write is followed by a notification under the property's
 * own name, so handlers see the stored value. Washers are keyed by Guid, which is what the washer
 * ID lists in the bolt and anchor bolt assemblies store.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Washer : NotifyObject<GalreTia.UBSM.Physical.Connections.Washer>, IEquatable<Washer> 
    {

        /// <summary>
        /// Equality follows the wrapped records; other must be non-null.
        /// </summary>
        public bool Equals(Washer other)
        {
            return Data.Equals(other.Data);
        }
        /// <summary>
        /// Changing ID does not update assembly lists that referred to the previous Guid.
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
        /// Diameter is passed through unchanged, with no range or unit handling.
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
        /// WasherType is an enum stored as given, independent of Diameter.
        /// </summary>
        public WasherType WasherType
        {
            get
            {
                return _data.WasherType;
            }
            set
            {
                _data.WasherType = value;
                OnPropertyChanged("WasherType");
            }
        }
        /// <summary>
        /// Information wrapper whose reference is fixed by the private setter.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}
        /// <summary>
        /// Version and LastChanged are not advanced by the other setters; each moves only when
        /// assigned here.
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
        /// ReadOnly is stored and notified but not checked by any setter.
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
