/*
 * Binds one part entry of a connection: the part is named by the pair PartID and PartType, and
 * Modifiers exposes the part-modifier view model.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Physical.Geometry;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class ConnectionPartItem : NotifyObject<GalreTia.UBSM.Physical.Connections.ConnectionPartItem>, IEquatable<ConnectionPartItem> 
    {

        /// <summary>
        /// The item has no ID of its own, so equality falls to the wrapped record.
        /// </summary>
        public bool Equals(ConnectionPartItem other)
        {
            return Data.Equals(other.Data);
        }
        /// <summary>
        /// PartID is read together with PartType; setting one leaves the other as it was.
        /// </summary>
        public int PartID
        {
            get
            {
                return _data.PartID;
            }
            set
            {
                _data.PartID = value;
                OnPropertyChanged("PartID");
            }
        }
        public PartType PartType
        {
            get
            {
                return _data.PartType;
            }
            set
            {
                _data.PartType = value;
                OnPropertyChanged("PartType");
            }
        }
        public GalreTia.MVVM.UBSM.Physical.Geometry.PartModifiers Modifiers 
		{
			get;
			private set;
		}

    }
}
