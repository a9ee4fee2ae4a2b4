/*
 * Wraps one group of material properties tied to a standard. It holds an integer ID, a
 * user-defined flag, and four keyed lists split by kind of value: numbers, booleans, strings and
 * functions. Each list is a wrapper collection over its data type.
 */
using GalreTia.MVVM.UBSM.General;
using System;
using ICMaterialPropertyGroup = GalreTia.UBSM.Analysis.MaterialPropertyGroup;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class MaterialPropertyGroup : NotifyObject<ICMaterialPropertyGroup>, IEquatable<MaterialPropertyGroup>
    {
        public bool Equals(MaterialPropertyGroup other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard", null); } }
        /// <summary>
        /// Only a stored flag; nothing in this class treats user-defined groups differently.
        /// </summary>
        public bool UserDefined { get { return _data.UserDefined; } set { _data.UserDefined = value; OnPropertyChanged("UserDefined", null); } }
        /// <summary>
        /// Numeric, flag and text entries share an ID-plus-Key shape but live in separate lists,
        /// and nothing here stops one Key from appearing in several of them.
        /// </summary>
        public ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Values { get; private set; }
        public ObservableNotifyCollection<PropertyFlag, GalreTia.UBSM.Analysis.PropertyFlag> Flags { get; private set; }
        public ObservableNotifyCollection<PropertyText, GalreTia.UBSM.Analysis.PropertyText> Texts { get; private set; }
        public ObservableNotifyCollection<PropertyFunction, GalreTia.UBSM.Analysis.PropertyFunction> Functions { get; private set; }
    }
}
