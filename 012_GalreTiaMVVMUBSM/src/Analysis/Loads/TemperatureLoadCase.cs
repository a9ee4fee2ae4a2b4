/*
 * Wraps a temperature load case: ID, Disabled and AllSubLoadCasesTogether pass through to the
 * wrapped data with a notification each, while Name, SubLoadCases and Parameters are nested
 * wrappers. Equality compares the Data.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class TemperatureLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureLoadCase>, IEquatable<TemperatureLoadCase>
    {
        public bool Equals(TemperatureLoadCase other)
        {
            return (Data.Equals(other.Data));
        }

        public int ID
        {
            get { return _data.ID; }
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

        /// <summary>
        /// Only stored and announced here; nothing in this class reads the flag to change how
        /// SubLoadCases behave.
        /// </summary>
        public bool AllSubLoadCasesTogether
        {
            get { return _data.AllSubLoadCasesTogether; }
            set
            {
                _data.AllSubLoadCasesTogether = value;
                OnPropertyChanged("AllSubLoadCasesTogether");
            }
        }

        public AliasedString Name { get; private set; }

        public ObservableNotifyCollection<TemperatureSubLoadCase, GalreTia.UBSM.Analysis.Loads.TemperatureSubLoadCase> SubLoadCases { get; private set; }

        /// <summary>
        /// Uses the same parameter wrapper type as the static load case.
        /// </summary>
        public ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get; private set; }

    }
}
