/*
 * Models a group of fasteners for binding. Positions are a collection of 2D vectors, placed by a
 * local coordinate system and a 3D reference point. The fastener assembly used is chosen by
 * FastenerAssemblyType together with an integer FastenerAssemblyID. Scalars such as the coordinate
 * system type, assembly site and preload flag write through to _data and notify afterwards, while
 * the vector and coordinate-system members are view-model wrappers with private setters.
 */
using System;
using PropertyChanged;
using GalreTia.MVVM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Geometry;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    public class FastenerGroup : NotifyObject<GalreTia.UBSM.Physical.Connections.FastenerGroup>, IEquatable<FastenerGroup>
    {

        /// <summary>
        /// Delegates to the wrapped record's Equals; other must not be null.
        /// </summary>
        public bool Equals(FastenerGroup other)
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
        /// HoleGroupIDs are plain integers; duplicates or unknown IDs are not screened here.
        /// </summary>
        public ObservableNotifyCollection<intNotifyObject,int> HoleGroupIDs 
		{
			get;
			private set;
		}
        /// <summary>
        /// Setting CoordinateSystemType does not change LocalCS, since the two are stored
        /// independently.
        /// </summary>
        public CoordinateSystemType CoordinateSystemType
        {
            get
            {
                return _data.CoordinateSystemType;
            }
            set
            {
                _data.CoordinateSystemType = value;
                OnPropertyChanged("CoordinateSystemType");
            }
        }
        /// <summary>
        /// Each position holds two coordinates, while ReferencePoint is a Vector3.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> Positions 
		{
			get;
			private set;
		}
		public GalreTia.MVVM.UBSM.Math.CoordinateSystem LocalCS
		{
			get;
			private set;
		}
		public GalreTia.MVVM.UBSM.Math.Vector3 ReferencePoint 
		{
			get;
			private set;
		}
        public FastenerAssemblyType FastenerAssemblyType
        {
            get
            {
                return _data.FastenerAssemblyType;
            }
            set
            {
                _data.FastenerAssemblyType = value;
                OnPropertyChanged("FastenerAssemblyType");
            }
        }
        /// <summary>
        /// This is an int, like the IDs of BoltAssembly and AnchorBoltAssembly, and it is set
        /// separately from FastenerAssemblyType, so changing one does not update the other.
        /// </summary>
        public int FastenerAssemblyID
        {
            get
            {
                return _data.FastenerAssemblyID;
            }
            set
            {
                _data.FastenerAssemblyID = value;
                OnPropertyChanged("FastenerAssemblyID");
            }
        }
        public AssemblySite AssemblySite
        {
            get
            {
                return _data.AssemblySite;
            }
            set
            {
                _data.AssemblySite = value;
                OnPropertyChanged("AssemblySite");
            }
        }
        /// <summary>
        /// Preloaded is a plain flag stored in the record; setting it raises only Preloaded.
        /// </summary>
        public bool Preloaded
        {
            get
            {
                return _data.Preloaded;
            }
            set
            {
                _data.Preloaded = value;
                OnPropertyChanged("Preloaded");
            }
        }
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}

    }
}
