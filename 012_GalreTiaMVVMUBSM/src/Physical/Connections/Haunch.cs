/*
 * Binds a haunch record, which has its own integer ID and links to connection bars and connection
 * plates only through two integer ID lists.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class Haunch : NotifyObject<GalreTia.UBSM.Physical.Connections.Haunch>, IEquatable<Haunch> 
    {

        /// <summary>
        /// Compares wrapped records; other must be non-null.
        /// </summary>
        public bool Equals(Haunch other)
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
        /// <summary>
        /// Bar IDs and plate IDs are kept in separate lists, so equal numbers in the two lists stay
        /// distinct.
        /// </summary>
        public ObservableNotifyCollection<intNotifyObject,int> ConnectionBarIDs 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<intNotifyObject,int> ConnectionPlateIDs 
		{
			get;
			private set;
		}

    }
}
