/*
 * Wraps a user-defined spectrum. Acceleration, displacement factor, reference period and the
 * spline flag pass through to the wrapped _data with a change notice. The curve's points are held
 * as an observable list of Vector2 wrappers. Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.CustomSpectrum;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class CustomSpectrum : NotifyObject<Data>, System.IEquatable<CustomSpectrum>
    {
        #region Equals
        public bool Equals(CustomSpectrum other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Acceleration
        /// <summary>
        /// Acceleration, DisplacementFactor and ReferencePeriod are separate doubles with no range
        /// check. None of them is recalculated when another changes.
        /// </summary>
        public double Acceleration { get { return _data.Acceleration; } set { _data.Acceleration = value; OnPropertyChanged("Acceleration"); } }
        #endregion

        #region DisplacementFactor
        public double DisplacementFactor { get { return _data.DisplacementFactor; } set { _data.DisplacementFactor = value; OnPropertyChanged("DisplacementFactor"); } }
        #endregion

        #region ReferencePeriod
        public double ReferencePeriod { get { return _data.ReferencePeriod; } set { _data.ReferencePeriod = value; OnPropertyChanged("ReferencePeriod"); } }
        #endregion

        #region IsSpline
        /// <summary>
        /// IsSpline is a flag beside the points, and setting it does not modify Points.
        /// </summary>
        public bool IsSpline { get { return _data.IsSpline; } set { _data.IsSpline = value; OnPropertyChanged("IsSpline"); } }
        #endregion

        #region Points
        /// <summary>
        /// Points that only this class can replace. Adding or removing items raises no notice on
        /// the spectrum itself.
        /// </summary>
        private ObservableNotifyCollection<Math.Vector2, GalreTia.UBSM.Math.Vector2> i_Points = null;
        public ObservableNotifyCollection<Math.Vector2, GalreTia.UBSM.Math.Vector2> Points { get { return i_Points; } private set { i_Points = value; } }
        #endregion

    }
}
