using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM DynamicLoadCase
    /// </summary>
    public class DynamicLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.DynamicLoadCase>, IEquatable<DynamicLoadCase>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(DynamicLoadCase other) { return Data.Equals(other.Data); }


        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Disabled property.
        /// </summary>
        public bool Disabled { get { return _data.Disabled; } set { _data.Disabled = value; OnPropertyChanged("Disabled"); } }
        /// <summary>
        /// AllSubLoadCasesTogether property.
        /// </summary>
        public bool AllSubLoadCasesTogether { get { return _data.AllSubLoadCasesTogether; } set { _data.AllSubLoadCasesTogether = value; OnPropertyChanged("AllSubLoadCasesTogether"); } }
        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// DomainInformation property.
        /// </summary>
        public DynamicDomain DomainInformation { get; private set; }
        /// <summary>
        /// LoadCaseType property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.LoadCaseType LoadCaseType { get { return _data.LoadCaseType; } set { _data.LoadCaseType = value; OnPropertyChanged("LoadCaseType"); } }
        /// <summary>
        /// LoadCaseTypeDescription property.
        /// </summary>
        public string LoadCaseTypeDescription { get { return _data.LoadCaseTypeDescription; } set { _data.LoadCaseTypeDescription = value; OnPropertyChanged("LoadCaseTypeDescription"); } }
        /// <summary>
        /// Parameters property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get; private set; }
        /// <summary>
        /// SubLoadCases property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<DynamicSubLoadCase, GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase> SubLoadCases { get; private set; }
    }
}
