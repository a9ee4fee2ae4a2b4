/*
 * Top of the load view-model tree: it holds train loads, one interaction object, the static,
 * dynamic, seismic and temperature load case collections, and the combination groups, each
 * wrapping part of one ModelLoads data object.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class ModelLoads : NotifyObject<GalreTia.UBSM.Analysis.Loads.ModelLoads>, IEquatable<ModelLoads>
    {
        /// <summary>
        /// Equality follows the wrapped Data, so two wrappers around equal data compare equal.
        /// </summary>
        public bool Equals(ModelLoads other)
        {
            return (Data.Equals(other.Data));
        }

        public ObservableNotifyCollection<TrainLoad, GalreTia.UBSM.Analysis.Loads.TrainLoad> TrainLoads { get; private set; }

        /// <summary>
        /// A single object here, unlike the collections around it.
        /// </summary>
        public LoadCaseInteraction LoadCaseInteraction { get; private set; }

        public ObservableNotifyCollection<StaticLoadCase, GalreTia.UBSM.Analysis.Loads.StaticLoadCase> StaticLoadCases { get; private set; }

        public ObservableNotifyCollection<DynamicLoadCase, GalreTia.UBSM.Analysis.Loads.DynamicLoadCase> DynamicLoadCases { get; private set; }

        public ObservableNotifyCollection<SeismicLoadCase, GalreTia.UBSM.Analysis.Loads.SeismicLoadCase> SeismicLoadCases { get; private set; }

        public ObservableNotifyCollection<TemperatureLoadCase, GalreTia.UBSM.Analysis.Loads.TemperatureLoadCase> TemperatureLoadCases { get; private set; }

        public ObservableNotifyCollection<CombinationGroup,GalreTia.UBSM.Analysis.Loads.CombinationGroup> CombinationTree { get; private set; }

    }
}
