/*
 * Wraps load-case parameters for binding. The Standard setter writes through to the wrapped data
 * and raises OnPropertyChanged, Values is a KeyValues wrapper that callers edit in place, and
 * Equals compares the wrapped data.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{

	public class LoadCaseParameters : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.LoadCaseParameters>, IEquatable<LoadCaseParameters>
	{
		public bool Equals(LoadCaseParameters other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public GalreTia.UBSM.General.Standards Standard
        {
            get { return _data.Standard; }
            set
            {
                _data.Standard = value;
                OnPropertyChanged("Standard");
            }
        }
        public KeyValues Values { get; private set; }
        #endregion
	}
}
