/*
 * Gathers the parts of one connection into a bindable view model. Parts referenced by the
 * connection are held only as integer ID lists: bars, poly bars, plates and pad footings. Elements
 * belonging to the connection itself are held as collections of view-model wrappers, each paired
 * with its record type: fastener groups, grout fillings, welds, connection bars and plates,
 * haunches, part items and contact surfaces. Only ID writes go through _data with a direct
 * notification; all the other members are reference-fixed wrappers.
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
    public class Connection : NotifyObject<GalreTia.UBSM.Physical.Connections.Connection>, IEquatable<Connection> 
    {

        /// <summary>
        /// Compares the wrapped records; a null other fails when its Data is read.
        /// </summary>
        public bool Equals(Connection other)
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
        /// These IDs are ints, unlike the Guid keys of bolts, nuts and washers.
        /// </summary>
        public ObservableNotifyCollection<intNotifyObject,int> BarIDs 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<intNotifyObject,int> PolyBarIDs 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<intNotifyObject,int> PlateIDs 
		{
			get;
			private set;
		}
        public ObservableNotifyCollection<intNotifyObject,int> PadFootingIDs 
		{
			get;
			private set;
		}
        /// <summary>
        /// The first type argument is this namespace's FastenerGroup wrapper, and the second is the
        /// data-layer record it wraps.
        /// </summary>
        public ObservableNotifyCollection<FastenerGroup,GalreTia.UBSM.Physical.Connections.FastenerGroup> FastenerGroups 
		{
			get;
			private set;
		}
		public ObservableNotifyCollection<Grout, GalreTia.UBSM.Physical.Connections.Grout> GroutFillings 
		{
			get;
			private set;
		}
		public ObservableNotifyCollection<Weld, GalreTia.UBSM.Physical.Connections.Weld> Welds 
		{
			get;
			private set;
		}
		/// <summary>
		/// The type names are written out in full because the imported geometry namespace also has
		/// a Bar and a SimplePlate, and a short name would be ambiguous.
		/// </summary>
		public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.Bar, GalreTia.UBSM.Physical.Geometry.Bar> ConnectionBars
		{ 
			get;
			private set;
		}
		public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.SimplePlate, GalreTia.UBSM.Physical.Geometry.SimplePlate> ConnectionPlates 
		{ 
			get;
			private set;
		}
		/// <summary>
		/// Each Haunch in this list holds its own integer ConnectionBarIDs and ConnectionPlateIDs
		/// lists.
		/// </summary>
		public ObservableNotifyCollection<Haunch, GalreTia.UBSM.Physical.Connections.Haunch> Haunches
		{
			get;
			private set;
		}
		public ObservableNotifyCollection<ConnectionPartItem, GalreTia.UBSM.Physical.Connections.ConnectionPartItem> ConnectionPartItems 
		{
			get;
			private set;
		}
		/// <summary>
		/// Each ContactSurface names two parts, each by an integer ID together with a PartType.
		/// </summary>
		public ObservableNotifyCollection<ContactSurface, GalreTia.UBSM.Physical.Connections.ContactSurface> ContactSurfaces 
		{
			get;
			private set;
		}
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}

    }
}
