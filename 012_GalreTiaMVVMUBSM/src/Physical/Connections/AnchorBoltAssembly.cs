/*
 * Wraps an anchor bolt assembly record from the data layer in a bindable view model. ID and
 * AnchorBoltID read from and write to the wrapped _data object, and each write raises a change
 * notification. The name, the nut and washer GUID lists, the key-value information and the
 * material overrides are exposed as wrapper objects whose references outside code cannot replace.
 * Nuts and washers are kept in eight separate lists, split by base plate versus anchor plate and
 * by before versus behind.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class AnchorBoltAssembly : NotifyObject<GalreTia.UBSM.Physical.Connections.AnchorBoltAssembly>, IEquatable<AnchorBoltAssembly>
    {

        /// <summary>
        /// Compares the wrapped records rather than the wrappers, so two wrappers around equal data
        /// are equal; other must not be null because its Data is read without a check.
        /// </summary>
        public bool Equals(AnchorBoltAssembly other)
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
                // The value is stored before the notification is raised, so a handler that reads
                // ID already sees the new value; no old-versus-new comparison is made, so
                // assigning the same value still notifies.
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name 
		{
			get;
			private set;
		}
        public Guid AnchorBoltID
        {
            get
            {
                return _data.AnchorBoltID;
            }
            set
            {
                _data.AnchorBoltID = value;
                OnPropertyChanged("AnchorBoltID");
            }
        }
        /// <summary>
        /// Each item wraps one nut Guid; the private setter lets callers edit the list contents but
        /// not swap in another collection.
        /// </summary>
        public ObservableNotifyCollection<GuidNotifyObject,Guid> NutIDsBasePlateBefore 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> NutIDsBasePlateBehind 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> NutIDsAnchorPlateBefore 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> NutIDsAnchorPlateBehind 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsBasePlateBefore 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsBasePlateBehind 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsAnchorPlateBefore 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<GuidNotifyObject,Guid> WasherIDsAnchorPlateBehind 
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
        /// The second type argument is the record type that each view-model map item wraps.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides
        {
            get;
            private set;
        }

    }
}
