/*
 * Wraps a load combination data object for binding: ID reads and writes the wrapped data and
 * raises a change notification, while Name and Coefficients expose nested wrappers; equality
 * compares the wrapped Data.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class Combination : NotifyObject<GalreTia.UBSM.Analysis.Loads.Combination>, IEquatable<Combination>
    {
        public bool Equals(Combination other)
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

        public AliasedString Name { get; private set; }

        public ObservableNotifyCollection<CombinationCoefficient, GalreTia.UBSM.Analysis.Loads.CombinationCoefficient> Coefficients { get; private set; }

    }
}
