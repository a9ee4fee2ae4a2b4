/*
 * Gathers the load collections of a model under one wrapper: train definitions, the load case
 * interaction record, static, dynamic, seismic and temperature load cases, and the combination
 * tree. The lists are ObservableNotifyCollection instances pairing each wrapper type with its
 * underlying data type. Every member has a private setter, so callers edit contents in place.
 * Equals compares the wrapped data.
 */
using System;
using GalreTia.MVVM.UBSM.Analysis.Geometry;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
	public class ModelLoads : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.ModelLoads>, IEquatable<ModelLoads>
	{
		public bool Equals(ModelLoads other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public ObservableNotifyCollection<TrainLoad, GalreTia.UBSM.Analysis.Loads.TrainLoad> TrainLoads { get; private set; }

		// Load case composition information
		public LoadCaseInteraction LoadCaseInteraction { get; private set; }

		// Load case information
		public ObservableNotifyCollection<StaticLoadCase, GalreTia.UBSM.Analysis.Loads.StaticLoadCase> StaticLoadCases { get; private set; }

		public ObservableNotifyCollection<DynamicLoadCase, GalreTia.UBSM.Analysis.Loads.DynamicLoadCase> DynamicLoadCases { get; private set; }

		public ObservableNotifyCollection<SeismicLoadCase, GalreTia.UBSM.Analysis.Loads.SeismicLoadCase> SeismicLoadCases { get; private set; }
		
		// Thermal loads
		public ObservableNotifyCollection<TemperatureLoadCase, GalreTia.UBSM.Analysis.Loads.TemperatureLoadCase> TemperatureLoadCases { get; private set; }

		// Load Combinations
		public ObservableNotifyCollection<CombinationGroup, GalreTia.UBSM.Analysis.Loads.CombinationGroup> CombinationTree { get; private set; }
        #endregion
	}
}
