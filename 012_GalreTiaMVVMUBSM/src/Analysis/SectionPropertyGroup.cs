/*
 * Wraps one group of section properties tied to a standard. It mirrors MaterialPropertyGroup's ID,
 * standard, user-defined flag and four keyed lists. It adds an aliased description and a list of
 * Guid map items held as material overrides.
 */
using GalreTia.MVVM.UBSM.General;
using System;
using ICSectionPropertyGroup = GalreTia.UBSM.Analysis.SectionPropertyGroup;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class SectionPropertyGroup : NotifyObject<ICSectionPropertyGroup>, IEquatable<SectionPropertyGroup>
    {
        public bool Equals(SectionPropertyGroup other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard", null); } }
        /// <summary>
        /// Holds GuidMapItem wrappers; nothing in this class checks that their Guids match any
        /// material.
        /// </summary>
        public ObservableNotifyCollection<GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }
        public AliasedString Description { get; private set; }
        public bool UserDefined { get { return _data.UserDefined; } set { _data.UserDefined = value; OnPropertyChanged("UserDefined", null); } }
        /// <summary>
        /// These four lists use the same wrapper types as MaterialPropertyGroup, so code that reads
        /// one kind of group can read the other.
        /// </summary>
        public ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Values { get; private set; }
        public ObservableNotifyCollection<PropertyFlag, GalreTia.UBSM.Analysis.PropertyFlag> Flags { get; private set; }
        public ObservableNotifyCollection<PropertyText, GalreTia.UBSM.Analysis.PropertyText> Texts { get; private set; }
        public ObservableNotifyCollection<PropertyFunction, GalreTia.UBSM.Analysis.PropertyFunction> Functions { get; private set; }
    }
}
