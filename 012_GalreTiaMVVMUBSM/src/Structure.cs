/*
 * Wraps the GalreTia.UBSM Structure for binding. It exposes its name, ID, physical model, analysis
 * models and display options as wrappers.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Visualisation;

namespace GalreTia.MVVM.UBSM
{
    /// <summary>
    /// Wraps the Structure class to make it easy to use in the GUI.
    /// </summary>
    public class Structure : NotifyObject<GalreTia.UBSM.Structure>, System.IEquatable<Structure>
    {
        public bool Equals(Structure other)
        {
            return Data.Equals(other.Data);
        }



        public AliasedString Name { get; private set; }

        /// <summary>
        /// The ID is the only property here with a public setter. It writes into the wrapped
        /// structure and then notifies.
        /// </summary>
        public System.Guid ID { get => _data.ID; set { _data.ID = value; OnPropertyChanged(nameof(ID)); } }

        public Physical.Model PhysicalModel { get; private set; }

        /// <summary>
        /// Each analysis model wrapper is paired with the GalreTia.UBSM.Analysis.Model it wraps.
        /// </summary>
        public ObservableNotifyCollection<Analysis.Model, GalreTia.UBSM.Analysis.Model> AnalysisModels { get; private set; }

        public DisplayOptions Visualisation { get; private set; }
    }
}
