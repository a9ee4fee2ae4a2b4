/*
 * Binds snow load settings: Standard is read and written on the wrapped data with a notification
 * on each set, and Values holds the key-value settings.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.General;
using System;
using KeyValues = GalreTia.MVVM.UBSM.General.KeyValues;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class SnowLoadSettings : NotifyObject<GalreTia.UBSM.Analysis.Loads.SnowLoadSettings>, IEquatable<SnowLoadSettings>
    {
        public bool Equals(SnowLoadSettings other)
        {
            return (Data.Equals(other.Data));
        }

        public Standards Standard
        {
            get { return _data.Standard; }
            set
            {
                _data.Standard = value;
                OnPropertyChanged("Standard");
            }
        }

        public KeyValues Values { get; private set; }

    }
}
