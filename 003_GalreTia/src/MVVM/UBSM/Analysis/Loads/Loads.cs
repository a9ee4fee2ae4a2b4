/*
 * Wraps individual load definitions for binding: trains built from axles, and the surface, line
 * and point loads that the static sub load cases hold. Surface, line and point loads each locate
 * themselves by a GeometryReferenceType plus an int ReferenceID, and line and point loads add a
 * list of participating member IDs. Scalar values write through to the wrapped _data and then
 * raise OnPropertyChanged under the property's name. Vector values are Vector2 and Vector3
 * wrappers behind private setters, which callers change in place. Equals on each wrapper compares
 * the wrapped data.
 */
using System;
using GalreTia.UBSM.Analysis.Loads;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
	public class TrainLoad : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.TrainLoad>, IEquatable<TrainLoad>
	{
		/// <summary>
		/// Equality rests on the wrapped data; other must be non-null because its Data is read
		/// without a check.
		/// </summary>
		public bool Equals(TrainLoad other)
        {
            return (Data.Equals(other.Data));
        }

        #region Properties
        /// <summary>
        /// A train's ID is a Guid, unlike the int IDs of the loads below; CraneLoad.TrainID uses
        /// the same type.
        /// </summary>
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
        /// <summary>
        /// Length is not derived from the axles; it is stored as set, independent of any
        /// Axle.Distance.
        /// </summary>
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
        public ObservableNotifyCollection<Axle,GalreTia.UBSM.Analysis.Loads.Axle> Axles { get; private set; }
        /// <summary>
        /// Version, LastChanged, Status and ReadOnly are plain write-through values. Setting
        /// ReadOnly does not block the other setters, and changing a property neither bumps Version
        /// nor updates LastChanged.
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
        /// <summary>
        /// LastChanged is a DateTime stored exactly as given, so its Kind is whatever the caller
        /// supplies.
        /// </summary>
        public DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        public GalreTia.UBSM.General.DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }
        #endregion
	}

	public class Axle : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.Axle>, IEquatable<Axle>
	{
		public bool Equals(Axle other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// Axle has one scalar, Distance; its other two members are Vector3 wrappers that are
        /// edited in place.
        /// </summary>
        public double Distance
        {
            get { return _data.Distance; }
            set
            {
                _data.Distance = value;
                OnPropertyChanged("Distance");
            }
        }
        public Vector3 F { get; private set; }
        public Vector3 M { get; private set; }
        #endregion
	}

	public class SurfaceLoad : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.SurfaceLoad>, IEquatable<SurfaceLoad>
	{
		public bool Equals(SurfaceLoad other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// ReferenceType and ReferenceID are set one at a time, each raising its own notification,
        /// so a listener may see the new type paired with the old ID in between.
        /// </summary>
        public GeometryReferenceType ReferenceType
        {
            get { return _data.ReferenceType; }
            set
            {
                _data.ReferenceType = value;
                OnPropertyChanged("ReferenceType");
            }
        }
        public int ReferenceID
        {
            get { return _data.ReferenceID; }
            set
            {
                _data.ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }

        /// <summary>
        /// Three numbered pairs, each a Vector2 beside a Vector3; all six are wrappers behind
        /// private setters.
        /// </summary>
        public Vector2 P1 { get; private set; }
        public Vector3 F1 { get; private set; }

        public Vector2 P2 { get; private set; }
        public Vector3 F2 { get; private set; }

        public Vector2 P3 { get; private set; }
        public Vector3 F3 { get; private set; }

        public SurfaceLoadType LoadType
        {
            get { return _data.LoadType; }
            set
            {
                _data.LoadType = value;
                OnPropertyChanged("LoadType");
            }
        }
        #endregion
	}

	public class LineLoad : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.LineLoad>, IEquatable<LineLoad>
	{
		public bool Equals(LineLoad other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public GeometryReferenceType ReferenceType
        {
            get { return _data.ReferenceType; }
            set
            {
                _data.ReferenceType = value;
                OnPropertyChanged("ReferenceType");
            }
        }
        public int ReferenceID
        {
            get { return _data.ReferenceID; }
            set
            {
                _data.ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }
        /// <summary>
        /// Member IDs are plain ints wrapped as intDataObject, the same pattern used for group
        /// membership.
        /// </summary>
        public ObservableNotifyCollection<intDataObject, int> ParticipatingMembers { get; private set; }

        public Vector3 F1 { get; private set; }
        public Vector3 M1 { get; private set; }
        /// <summary>
        /// Distance1 and Distance2 are independent values; nothing here orders them or checks their
        /// range.
        /// </summary>
        public double Distance1
        {
            get { return _data.Distance1; }
            set
            {
                _data.Distance1 = value;
                OnPropertyChanged("Distance1");
            }
        }
        public Vector3 F2 { get; private set; }
        public Vector3 M2 { get; private set; }
        public double Distance2
        {
            get { return _data.Distance2; }
            set
            {
                _data.Distance2 = value;
                OnPropertyChanged("Distance2");
            }
        }
        public LineLoadType LoadType
        {
            get { return _data.LoadType; }
            set
            {
                _data.LoadType = value;
                OnPropertyChanged("LoadType");
            }
        }
        #endregion
	}

	public class PointLoad : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.PointLoad>, IEquatable<PointLoad>
	{
		public bool Equals(PointLoad other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public GeometryReferenceType ReferenceType
        {
            get { return _data.ReferenceType; }
            set
            {
                _data.ReferenceType = value;
                OnPropertyChanged("ReferenceType");
            }
        }
        public int ReferenceID
        {
            get { return _data.ReferenceID; }
            set
            {
                _data.ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }
        public ObservableNotifyCollection<intDataObject, int> ParticipatingMembers { get; private set; }

        public Vector3 F { get; private set; }
        public Vector3 M { get; private set; }
        public double Distance
        {
            get { return _data.Distance; }
            set
            {
                _data.Distance = value;
                OnPropertyChanged("Distance");
            }
        }
        /// <summary>
        /// IsAlignedWithLocalCS only stores the flag; it does not rotate or alter the vector
        /// wrappers above.
        /// </summary>
        public bool IsAlignedWithLocalCS
        {
            get { return _data.IsAlignedWithLocalCS; }
            set
            {
                _data.IsAlignedWithLocalCS = value;
                OnPropertyChanged("IsAlignedWithLocalCS");
            }
        }
        #endregion
	}
}
