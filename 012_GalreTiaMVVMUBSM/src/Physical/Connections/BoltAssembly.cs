/*
 * Binds a bolt assembly record to views. ID and BoltID pass through to _data with a change
 * notification after each write. The name, the nut and washer GUID lists, the information and the
 * material overrides are exposed as observable wrappers.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class BoltAssembly : NotifyObject<GalreTia.UBSM.Physical.Connections.BoltAssembly>, IEquatable<BoltAssembly>
    {

        /// <summary>
        /// Equality is decided by the wrapped records; other must not be null.
        /// </summary>
        public bool Equals(BoltAssembly other)
        {
            return Data.Equals(other.Data);
        }
        public int ID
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
        /// Guid of the bolt used; the assembly's own ID is an int, unlike this key.
        /// </summary>
        public Guid BoltID
        {
            get
            {
                return _data.BoltID;
            }
            set
            {
                _data.BoltID = value;
                OnPropertyChanged("BoltID");
            }
        }
        public ObservableNotifyCollection<GuidNotifyObject,Guid> NutIDs 
		{
			get;
			private set;
		}
        /// <summary>
        /// Washer GUIDs are held in two lists, one for the bolt side and one for the nut side, so
        /// adding to one leaves the other unchanged.
        /// </summary>
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsBolt 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsNut 
		{
			get;
			private set;
		}
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}
        /// <summary>
        /// Pairs each view-model map item with the GuidMapItem record type it wraps.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides
        {
            get;
            private set;
        }

    }
}
