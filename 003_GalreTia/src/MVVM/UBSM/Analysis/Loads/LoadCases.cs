/*
 * Wraps the static load-case tree and its related settings for binding. A StaticLoadCase owns a
 * list of parameter sets and a list of sub load cases, each of which holds point, line and surface
 * load lists. It also has crane, wind and snow settings; crane settings hold crane loads, and each
 * crane load holds tracks tied to a bar group and to synchronization point IDs.
 * LoadCaseInteraction keeps Incompatibility entries of two IDs and LinkedLoadCases entries holding
 * ID lists. Scalar properties write through to the wrapped _data and then raise OnPropertyChanged,
 * while nested wrappers and collections have private setters.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{

	public class StaticLoadCase : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.StaticLoadCase>, IEquatable<StaticLoadCase>
	{
        /// <summary>
        /// Equal when the wrapped data are equal; other must be non-null, as its Data is read
        /// directly.
        /// </summary>
        public bool Equals(StaticLoadCase other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// ID is stored as given; nothing here checks it for uniqueness across load cases.
        /// </summary>
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Disabled only flips the stored flag and notifies; the sub load cases and settings below
        /// are left as they are.
        /// </summary>
        public bool Disabled
        {
            get { return _data.Disabled; }
            set
            {
                _data.Disabled = value;
                OnPropertyChanged("Disabled");
            }
        }
        public AliasedString Name { get; private set; }

        public bool AllSubLoadCasesTogether
        {
            get { return _data.AllSubLoadCasesTogether; }
            set
            {
                _data.AllSubLoadCasesTogether = value;
                OnPropertyChanged("AllSubLoadCasesTogether");
            }
        }
        /// <summary>
        /// LoadCaseType is the underlying enum, written in full, while LoadCaseTypeDescription is a
        /// separate free string. Setting one does not update the other, so the two can disagree.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.LoadCaseType LoadCaseType
        {
            get { return _data.LoadCaseType; }
            set
            {
                _data.LoadCaseType = value;
                OnPropertyChanged("LoadCaseType");
            }
        }
        public string LoadCaseTypeDescription
        {
            get { return _data.LoadCaseTypeDescription; }
            set
            {
                _data.LoadCaseTypeDescription = value;
                OnPropertyChanged("LoadCaseTypeDescription");
            }
        }
        /// <summary>
        /// Parameters is a list, so one case may carry several LoadCaseParameters, each with its
        /// own Standard.
        /// </summary>
        public ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get; private set; }
        public ObservableNotifyCollection<StaticSubLoadCase, GalreTia.UBSM.Analysis.Loads.StaticSubLoadCase> SubLoadCases { get; private set; }
        /// <summary>
        /// Crane, wind and snow settings are properties of every static case whatever its
        /// LoadCaseType; nothing here ties them to the type.
        /// </summary>
        public CraneLoadSettings CraneLoadSettings { get; private set; }
        public WindLoadSettings WindLoadSettings { get; private set; }
        public SnowLoadSettings SnowLoadSettings { get; private set; }
        #endregion
	}

	/// <summary>
	/// Same shape as WindLoadSettings and LoadCaseParameters: a Standard written through to the
	/// data plus a KeyValues bag, yet kept as separate types over separate data classes.
	/// </summary>
	public class SnowLoadSettings : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.SnowLoadSettings>, IEquatable<SnowLoadSettings>
	{
        public bool Equals(SnowLoadSettings other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public GalreTia.UBSM.General.Standards Standard
        {
            get { return _data.Standard; }
            set
            {
                _data.Standard = value;
                OnPropertyChanged("Standard");
            }
        }
        public KeyValues Values { get; private set; }
        #endregion
	}

	public class WindLoadSettings : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.WindLoadSettings>, IEquatable<WindLoadSettings>
	{
		public bool Equals(WindLoadSettings other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public GalreTia.UBSM.General.Standards Standard
        {
            get { return _data.Standard; }
            set
            {
                _data.Standard = value;
                OnPropertyChanged("Standard");
            }
        }
        public KeyValues Values { get; private set; }
        #endregion
	}

	public class CraneLoadSettings : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.CraneLoadSettings>, IEquatable<CraneLoadSettings>
	{
		public bool Equals(CraneLoadSettings other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// SampleCount takes any int; no check for zero or negative values is made here.
        /// </summary>
        public int SampleCount
        {
            get { return _data.SampleCount; }
            set
            {
                _data.SampleCount = value;
                OnPropertyChanged("SampleCount");
            }
        }
        /// <summary>
        /// Each CraneLoad in the definition refers to its train by Guid rather than holding a
        /// TrainLoad object.
        /// </summary>
        public ObservableNotifyCollection<CraneLoad, GalreTia.UBSM.Analysis.Loads.CraneLoad> LoadDefinition { get; private set; }
        #endregion
	}

	public class CraneLoad : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.CraneLoad>, IEquatable<CraneLoad>
	{
		public bool Equals(CraneLoad other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// TrainID has the same Guid type as TrainLoad.ID. The setter does not look the train up,
        /// so an ID that matches no train is stored as is.
        /// </summary>
        public System.Guid TrainID
        {
            get { return _data.TrainID; }
            set
            {
                _data.TrainID = value;
                OnPropertyChanged("TrainID");
            }
        }
        public ObservableNotifyCollection<Track, GalreTia.UBSM.Analysis.Loads.Track> Tracks { get; private set; }
        #endregion
	}

	public class Track : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.Track>, IEquatable<Track>
	{
		public bool Equals(Track other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public bool MirroredTrain
        {
            get { return _data.MirroredTrain; }
            set
            {
                _data.MirroredTrain = value;
                OnPropertyChanged("MirroredTrain");
            }
        }
        /// <summary>
        /// StartOffset and EndOffset are set independently, and nothing here keeps them in any
        /// order relative to each other.
        /// </summary>
        public double StartOffset
        {
            get { return _data.StartOffset; }
            set
            {
                _data.StartOffset = value;
                OnPropertyChanged("StartOffset");
            }
        }
        public double EndOffset
        {
            get { return _data.EndOffset; }
            set
            {
                _data.EndOffset = value;
                OnPropertyChanged("EndOffset");
            }
        }
        /// <summary>
        /// BarGroupID is an int like BarGroup.ID and is stored without checking that such a group
        /// exists.
        /// </summary>
        public int BarGroupID
        {
            get { return _data.BarGroupID; }
            set
            {
                _data.BarGroupID = value;
                OnPropertyChanged("BarGroupID");
            }
        }
        public ObservableNotifyCollection<intDataObject, int> SynchronizationPointIDs { get; private set; }
        #endregion
	}

	public class StaticSubLoadCase : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.StaticSubLoadCase>, IEquatable<StaticSubLoadCase>
	{
		public bool Equals(StaticSubLoadCase other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public AliasedString Name { get; private set; }

        /// <summary>
        /// Sub load cases keep point, line and surface loads in three separate lists, one per load
        /// class.
        /// </summary>
        public ObservableNotifyCollection<PointLoad,GalreTia.UBSM.Analysis.Loads.PointLoad> PointLoads { get; private set; }
        public ObservableNotifyCollection<LineLoad,GalreTia.UBSM.Analysis.Loads.LineLoad> LineLoads { get; private set; }
        public ObservableNotifyCollection<SurfaceLoad,GalreTia.UBSM.Analysis.Loads.SurfaceLoad> SurfaceLoads { get; private set; }
        #endregion
	}

	public class LoadCaseInteraction : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.LoadCaseInteraction>, IEquatable<LoadCaseInteraction>
	{
		public bool Equals(LoadCaseInteraction other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public ObservableNotifyCollection<Incompatibility, GalreTia.UBSM.Analysis.Loads.Incompatibility> Incompatible { get; private set; }
        public ObservableNotifyCollection<LinkedLoadCases, GalreTia.UBSM.Analysis.Loads.LinkedLoadCases> Linked { get; private set; }
        #endregion
	}

	public class LinkedLoadCases : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.LinkedLoadCases>, IEquatable<LinkedLoadCases>
	{
		public bool Equals(LinkedLoadCases other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// An entry in Linked holds a list of IDs, so any number of cases can be linked in one
        /// entry, whereas an Incompatibility holds exactly two.
        /// </summary>
        public ObservableNotifyCollection<intDataObject, int> IDs { get; private set; }
        #endregion
	}

	public class Incompatibility : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.Incompatibility>, IEquatable<Incompatibility>
	{
		public bool Equals(Incompatibility other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// ID1 and ID2 are set independently, so a pair with equal values, or the same pair in
        /// swapped order, is not filtered here.
        /// </summary>
        public int ID1
        {
            get { return _data.ID1; }
            set
            {
                _data.ID1 = value;
                OnPropertyChanged("ID1");
            }
        }
        public int ID2
        {
            get { return _data.ID2; }
            set
            {
                _data.ID2 = value;
                OnPropertyChanged("ID2");
            }
        }
        #endregion
	}
}
