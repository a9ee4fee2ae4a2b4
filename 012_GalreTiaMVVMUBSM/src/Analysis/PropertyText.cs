/*
 * Wraps one keyed text property with an integer ID, writing each change through to the wrapped
 * data and then notifying with the property name.
 */
using System;
using ICPropertyText = GalreTia.UBSM.Analysis.PropertyText;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class PropertyText : NotifyObject<ICPropertyText>, IEquatable<PropertyText>
    {
        public bool Equals(PropertyText other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        /// <summary>
        /// Key is passed through unchecked; this class does not reject null, empty or repeated
        /// keys.
        /// </summary>
        public string Key { get { return _data.Key; } set { _data.Key = value; OnPropertyChanged("Key", null); } }
        public string Value { get { return _data.Value; } set { _data.Value = value; OnPropertyChanged("Value", null); } }
    }
}
