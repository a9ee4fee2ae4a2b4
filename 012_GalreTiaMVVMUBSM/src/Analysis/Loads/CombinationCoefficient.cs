/*
 * Binds one combination coefficient: LoadCaseID passes straight through to the wrapped data and
 * raises a notification on each set, and Value holds the numbers as a collection of double
 * wrappers.
 */
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class CombinationCoefficient : NotifyObject<GalreTia.UBSM.Analysis.Loads.CombinationCoefficient>, IEquatable<CombinationCoefficient>
    {
        public bool Equals(CombinationCoefficient other)
        {
            return (Data.Equals(other.Data));
        }

        public int LoadCaseID
        {
            get { return _data.LoadCaseID; }
            set
            {
                _data.LoadCaseID = value;
                OnPropertyChanged("LoadCaseID");
            }
        }

        public ObservableNotifyCollection<doubleNotifyObject, double> Value { get; private set; }

    }
}
