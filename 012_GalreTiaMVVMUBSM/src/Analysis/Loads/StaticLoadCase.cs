/*
 * Wraps one static load case for binding. Scalar settings such as ID, Disabled, the load case type
 * and its description read and write the wrapped data and raise a change notification named after
 * the property; Name, Parameters, SubLoadCases and the crane, wind and snow settings are nested
 * wrappers. Equality compares the wrapped Data, not references.
 */
using GalreTia.MVVM.General;
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class StaticLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.StaticLoadCase>,IEquatable<StaticLoadCase>
    {
        public bool Equals(StaticLoadCase other)
        {
            return (Data.Equals(other.Data));
        }

        public int ID
        {
            get { return _data.ID; }
            // Each set notifies, even when the value did not change; the string passed must match
            // the property name or bound views will not refresh.
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }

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

        public GalreTia.UBSM.Analysis.Loads.LoadCaseType LoadCaseType
        {
            get { return _data.LoadCaseType; }
            set
            {
                _data.LoadCaseType = value;
                OnPropertyChanged("LoadCaseType");
            }
        }

        /// <summary>
        /// Stored separately from LoadCaseType; setting one does not update the other.
        /// </summary>
        public string LoadCaseTypeDescription
        {
            get { return _data.LoadCaseTypeDescription; }
            set
            {
                _data.LoadCaseTypeDescription = value;
                OnPropertyChanged("LoadCaseTypeDescription");
            }
        }

        public ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get; private set; }

        public ObservableNotifyCollection<StaticSubLoadCase, GalreTia.UBSM.Analysis.Loads.StaticSubLoadCase> SubLoadCases { get; private set; }

        public CraneLoadSettings CraneLoadSettings { get; private set; }

        public WindLoadSettings WindLoadSettings { get; private set; }

        public SnowLoadSettings SnowLoadSettings { get; private set; }

    }
}
