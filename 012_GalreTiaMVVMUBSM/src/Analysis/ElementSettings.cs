/*
 * Wraps one element's analysis settings with change notification: an integer ReferenceID that
 * writes through to the wrapped data and then notifies, plus a nested key-value block.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Analysis;
using System;
using ICElementSettings = GalreTia.UBSM.Analysis.ElementSettings;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class ElementSettings : NotifyObject<ICElementSettings>, IEquatable<ElementSettings>
    {
        public bool Equals(ElementSettings other) => Data.Equals(other.Data);
        public int ReferenceID { get { return _data.ReferenceID; } set { _data.ReferenceID = value; OnPropertyChanged("ReferenceID", null); } }
        public KeyValues Values { get; private set; }
    }
}
