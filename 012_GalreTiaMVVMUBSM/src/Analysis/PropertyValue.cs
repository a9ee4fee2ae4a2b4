/*
 * Wraps one keyed numeric property with an integer ID, writing each change through to the wrapped
 * data and then notifying with the property name.
 */
using System;
using ICPropertyValue = GalreTia.UBSM.Analysis.PropertyValue;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class PropertyValue : NotifyObject<ICPropertyValue>, IEquatable<PropertyValue>
    {
        public bool Equals(PropertyValue other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public string Key { get { return _data.Key; } set { _data.Key = value; OnPropertyChanged("Key", null); } }
        /// <summary>
        /// This class does not check the double, so NaN or infinity is passed on to the wrapped
        /// data.
        /// </summary>
        public double Value { get { return _data.Value; } set { _data.Value = value; OnPropertyChanged("Value", null); } }
    }
}
