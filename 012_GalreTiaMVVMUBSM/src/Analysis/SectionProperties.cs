/*
 * Wraps the analysis properties of one section: an integer ID, a Guid for the section, and a list
 * of SectionPropertyGroup wrappers.
 */
using System;
using ICSectionProperties = GalreTia.UBSM.Analysis.SectionProperties;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class SectionProperties : NotifyObject<ICSectionProperties>, IEquatable<SectionProperties>
    {
        public bool Equals(SectionProperties other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        /// <summary>
        /// ID and SectionID are distinct keys of different types; setting one leaves the other
        /// unchanged.
        /// </summary>
        public Guid SectionID { get { return _data.SectionID; } set { _data.SectionID = value; OnPropertyChanged("SectionID", null); } }
        public ObservableNotifyCollection<SectionPropertyGroup, GalreTia.UBSM.Analysis.SectionPropertyGroup> PropertyGroups { get; private set; }
    }
}
