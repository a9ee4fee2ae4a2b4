/*
 * Binds a weld record to views. Scalar properties pass through to _data and raise a notification
 * after each write. The weld joins a main part and a secondary part, each named by an integer ID
 * plus a PartType, and follows a 3D path held as a collection of polyline vertex wrappers.
 * Process, preparation, weld type, welding site and the around-weld flag are independent enum or
 * flag fields, and no combination of them is checked here.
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
    public class Weld : NotifyObject<GalreTia.UBSM.Physical.Connections.Weld>, IEquatable<Weld>
    {

        /// <summary>
        /// Compares the wrapped records; a null other fails when Data is read.
        /// </summary>
        public bool Equals(Weld other)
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
        /// ElectrodeType is a free string stored as given, so null or empty values pass straight
        /// through.
        /// </summary>
        public string ElectrodeType
        {
            get
            {
                return _data.ElectrodeType;
            }
            set
            {
                _data.ElectrodeType = value;
                OnPropertyChanged("ElectrodeType");
            }
        }
        /// <summary>
        /// The path vertices are view-model wrappers, each paired with its PolylineVertex record
        /// type.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.PolylineVertex, GalreTia.UBSM.Physical.Geometry.PolylineVertex> Path3D 
		{
			get;
			private set;
		}
        /// <summary>
        /// MainPartID goes with MainPartType; setting them separately raises two notifications.
        /// </summary>
        public int MainPartID
        {
            get
            {
                return _data.MainPartID;
            }
            set
            {
                _data.MainPartID = value;
                OnPropertyChanged("MainPartID");
            }
        }
        public PartType MainPartType
        {
            get
            {
                return _data.MainPartType;
            }
            set
            {
                _data.MainPartType = value;
                OnPropertyChanged("MainPartType");
            }
        }
        /// <summary>
        /// SecPartID and SecPartType form the second reference and are set apart from the main
        /// part, so the same part can be given for both.
        /// </summary>
        public int SecPartID
        {
            get
            {
                return _data.SecPartID;
            }
            set
            {
                _data.SecPartID = value;
                OnPropertyChanged("SecPartID");
            }
        }
        public PartType SecPartType
        {
            get
            {
                return _data.SecPartType;
            }
            set
            {
                _data.SecPartType = value;
                OnPropertyChanged("SecPartType");
            }
        }
        /// <summary>
        /// AroundWeld is a plain flag with no link to the path.
        /// </summary>
        public bool AroundWeld
        {
            get
            {
                return _data.AroundWeld;
            }
            set
            {
                _data.AroundWeld = value;
                OnPropertyChanged("AroundWeld");
            }
        }
        /// <summary>
        /// WeldingSite uses the same AssemblySite enum as FastenerGroup.AssemblySite.
        /// </summary>
        public AssemblySite WeldingSite
        {
            get
            {
                return _data.WeldingSite;
            }
            set
            {
                _data.WeldingSite = value;
                OnPropertyChanged("WeldingSite");
            }
        }
        public WeldProcess WeldProcess
        {
            get
            {
                return _data.WeldProcess;
            }
            set
            {
                _data.WeldProcess = value;
                OnPropertyChanged("WeldProcess");
            }
        }
        /// <summary>
        /// PreparationType, WeldType and WeldProcess are stored independently, and changing one
        /// leaves the others as they were.
        /// </summary>
        public PreparationType PreparationType
        {
            get
            {
                return _data.PreparationType;
            }
            set
            {
                _data.PreparationType = value;
                OnPropertyChanged("PreparationType");
            }
        }
        public WeldType WeldType
        {
            get
            {
                return _data.WeldType;
            }
            set
            {
                _data.WeldType = value;
                OnPropertyChanged("WeldType");
            }
        }
        public GalreTia.MVVM.UBSM.General.KeyValues Information 
		{
			get;
			private set;
		}

    }
}
