/*
 * Wraps a soil support: a Guid profile reference, a reference height, a FreaticDepth value and a
 * tension-resistance flag. These are plain values, each written through to the wrapped data with a
 * notification after the write.
 */
using System;
using ICSoilSupport = GalreTia.UBSM.Analysis.Geometry.SoilSupport;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class SoilSupport : NotifyObject<ICSoilSupport>, IEquatable<SoilSupport>
    {
        public bool Equals(SoilSupport other) => Data.Equals(other.Data);
        /// <summary>
        /// A Guid, the same key type as SoilProfile.ID; no lookup or existence check happens here.
        /// </summary>
        public Guid ProfileID { get { return _data.ProfileID; } set { _data.ProfileID = value; OnPropertyChanged("ProfileID", null); } }
        public double ReferenceHeight { get { return _data.ReferenceHeight; } set { _data.ReferenceHeight = value; OnPropertyChanged("ReferenceHeight", null); } }
        public double FreaticDepth { get { return _data.FreaticDepth; } set { _data.FreaticDepth = value; OnPropertyChanged("FreaticDepth", null); } }
        public bool ResistsToTension { get { return _data.ResistsToTension; } set { _data.ResistsToTension = value; OnPropertyChanged("ResistsToTension", null); } }
    }
}
