/*
 * Wraps a predefined fire configuration that pairs a protection type with a thickness and a
 * material Guid under an integer ID; each setter writes through to the wrapped data and then
 * notifies.
 */
using GalreTia.UBSM.Analysis.Fire;
using System;
using ICPredefinedFireConfiguration = GalreTia.UBSM.Analysis.Fire.PredefinedFireConfiguration;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
    public class PredefinedFireConfiguration : NotifyObject<ICPredefinedFireConfiguration>, IEquatable<PredefinedFireConfiguration>
    {
        public bool Equals(PredefinedFireConfiguration other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public GalreTia.UBSM.Analysis.Fire.FireProtectionType ProtectionType { get { return _data.ProtectionType; } set { _data.ProtectionType = value; OnPropertyChanged("ProtectionType", null); } }
        /// <summary>
        /// This class passes Thickness through unchecked, so zero or negative values reach the
        /// wrapped data as given.
        /// </summary>
        public double Thickness { get { return _data.Thickness; } set { _data.Thickness = value; OnPropertyChanged("Thickness", null); } }
        public Guid MaterialID { get { return _data.MaterialID; } set { _data.MaterialID = value; OnPropertyChanged("MaterialID", null); } }
    }
}
