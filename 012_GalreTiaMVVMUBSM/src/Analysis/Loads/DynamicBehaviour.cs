/*
 * Wraps a dynamic behaviour description. BehaviourType and the FunctionType string pass through to
 * the wrapped _data with a change notice. Support acceleration settings and a list of named double
 * parameters are nested wrappers. Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.DynamicBehaviour;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class DynamicBehaviour : NotifyObject<Data>, System.IEquatable<DynamicBehaviour>
    {
        #region Equals
        public bool Equals(DynamicBehaviour other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region BehaviourType
        public GalreTia.UBSM.Analysis.Loads.DynamicBehaviourType BehaviourType { get { return _data.BehaviourType; } set { _data.BehaviourType = value; OnPropertyChanged("BehaviourType"); } }
        #endregion

        #region SupportAccelerationSettings
        private SupportAccelerationParameters i_SupportAccelerationSettings = null;
        /// <summary>
        /// Nested wrapper held whatever BehaviourType is set, because the type setter does not
        /// touch this field.
        /// </summary>
        public SupportAccelerationParameters SupportAccelerationSettings { get { return i_SupportAccelerationSettings; } private set { i_SupportAccelerationSettings = value; } }
        #endregion

        #region FunctionType
        /// <summary>
        /// FunctionType is a free string with no check against BehaviourType or Parameters, so any
        /// text, including null, is stored.
        /// </summary>
        public string FunctionType { get { return _data.FunctionType; } set { _data.FunctionType = value; OnPropertyChanged("FunctionType"); } }
        #endregion

        #region Parameters
        /// <summary>
        /// Parameters as General.KeyDoubleValue wrappers. Nothing here prevents two entries with
        /// the same key.
        /// </summary>
        private ObservableNotifyCollection<General.KeyDoubleValue, GalreTia.UBSM.General.KeyDoubleValue> i_Parameters = null;
        public ObservableNotifyCollection<General.KeyDoubleValue, GalreTia.UBSM.General.KeyDoubleValue> Parameters { get { return i_Parameters; } private set { i_Parameters = value; } }
        #endregion

    }
}
