/*
 * Wraps one keyed boolean property with an integer ID, writing each change through to the wrapped
 * data and then notifying with the property name.
 */
using System;
using ICPropertyFlag = GalreTia.UBSM.Analysis.PropertyFlag;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class PropertyFlag : NotifyObject<ICPropertyFlag>, IEquatable<PropertyFlag>
    {
        public bool Equals(PropertyFlag other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        /// <summary>
        /// This class passes Key through without checking for null, empty or repeated keys.
        /// </summary>
        public string Key { get { return _data.Key; } set { _data.Key = value; OnPropertyChanged("Key", null); } }
        public bool Value { get { return _data.Value; } set { _data.Value = value; OnPropertyChanged("Value", null); } }
    }
}
