/*
 * Wraps a dynamic load case for binding. ID, the Disabled flag, AllSubLoadCasesTogether,
 * LoadCaseType and its description string pass through to the wrapped _data, each setter raising
 * OnPropertyChanged with its own name. The name, the domain settings, the per-standard parameter
 * sets and the sub load cases are nested wrappers in private fields. Their own changes are
 * reported by those objects, not by the load case. Equality is that of the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.DynamicLoadCase;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class DynamicLoadCase : NotifyObject<Data>, System.IEquatable<DynamicLoadCase>
    {
        #region Equals
        public bool Equals(DynamicLoadCase other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        #endregion

        #region Disabled
        /// <summary>
        /// Disabled is a flag stored in _data, and setting it does not change the sub load cases or
        /// their list.
        /// </summary>
        public bool Disabled { get { return _data.Disabled; } set { _data.Disabled = value; OnPropertyChanged("Disabled"); } }
        #endregion

        #region AllSubLoadCasesTogether
        /// <summary>
        /// A flag stored next to SubLoadCases. It does not change the list.
        /// </summary>
        public bool AllSubLoadCasesTogether { get { return _data.AllSubLoadCasesTogether; } set { _data.AllSubLoadCasesTogether = value; OnPropertyChanged("AllSubLoadCasesTogether"); } }
        #endregion

        #region Name
        private General.AliasedString i_Name = null;
        public General.AliasedString Name { get { return i_Name; } private set { i_Name = value; } }
        #endregion

        #region DomainInformation
        private DynamicDomain i_DomainInformation = null;
        /// <summary>
        /// DomainInformation is a single DynamicDomain wrapper that holds the period and sampling
        /// settings. Only this class can replace it.
        /// </summary>
        public DynamicDomain DomainInformation { get { return i_DomainInformation; } private set { i_DomainInformation = value; } }
        #endregion
        #region LoadCaseType
        public GalreTia.UBSM.Analysis.Loads.LoadCaseType LoadCaseType { get { return _data.LoadCaseType; } set { _data.LoadCaseType = value; OnPropertyChanged("LoadCaseType"); } }
        #endregion

        #region LoadCaseTypeDescription
        /// <summary>
        /// LoadCaseTypeDescription is a free string stored separately from LoadCaseType, so
        /// changing the type does not update the description.
        /// </summary>
        public string LoadCaseTypeDescription { get { return _data.LoadCaseTypeDescription; } set { _data.LoadCaseTypeDescription = value; OnPropertyChanged("LoadCaseTypeDescription"); } }
        #endregion

        #region Parameters
        private ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> i_Parameters = null;
        /// <summary>
        /// Holds one LoadCaseParameters wrapper per entry, each naming a Standard with its values.
        /// Nothing here stops two entries with the same Standard.
        /// </summary>
        public ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get { return i_Parameters; } private set { i_Parameters = value; } }
        #endregion

        #region SubLoadCases
        private ObservableNotifyCollection<DynamicSubLoadCase, GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase> i_SubLoadCases = null;
        /// <summary>
        /// Sub load cases are DynamicSubLoadCase wrappers. Changes to the list raise no notice on
        /// the load case itself.
        /// </summary>
        public ObservableNotifyCollection<DynamicSubLoadCase, GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase> SubLoadCases { get { return i_SubLoadCases; } private set { i_SubLoadCases = value; } }
        #endregion

    }
}
