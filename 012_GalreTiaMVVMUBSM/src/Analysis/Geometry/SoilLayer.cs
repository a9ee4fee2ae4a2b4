/*
 * Wraps a single soil layer: an integer ID, a thickness, and a list of keyed numeric values that
 * reuses the PropertyValue wrapper of the material and section groups.
 */
using System;
using ICSoilLayer = GalreTia.UBSM.Analysis.Geometry.SoilLayer;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class SoilLayer : NotifyObject<ICSoilLayer>, IEquatable<SoilLayer>
    {
        public bool Equals(SoilLayer other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        /// <summary>
        /// Passed through unchecked, so zero or negative thickness reaches the wrapped data as
        /// given.
        /// </summary>
        public double Thickness { get { return _data.Thickness; } set { _data.Thickness = value; OnPropertyChanged("Thickness", null); } }
        public ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Properties { get; private set; }
    }
}
