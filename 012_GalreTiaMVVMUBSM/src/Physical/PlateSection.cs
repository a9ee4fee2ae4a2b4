/*
 * Wraps a GalreTia.UBSM.Physical.PlateSection data object for binding. Unlike the geometry
 * wrappers, its ID is a Guid rather than an int. Besides the two section references and the anchor
 * plane with its offset, it carries record values for version, last change, status and read-only
 * state. Each scalar setter writes to the wrapped _data and then raises a notification with the
 * property's name. Name is an AliasedString wrapper behind a private setter.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using DatabaseStatus = GalreTia.UBSM.General.DatabaseStatus;
using PlateAnchorPlane = GalreTia.UBSM.Physical.Geometry.PlateAnchorPlane;

namespace GalreTia.MVVM.UBSM.Physical
{
    public class PlateSection : NotifyObject<GalreTia.UBSM.Physical.PlateSection>, IEquatable<PlateSection>
    {
        #region properties

        #region ID

        public Guid ID
        {
            get { return _data.ID; }
            set { _data.ID = value; OnPropertyChanged("ID"); }
        }

        #endregion

        #region Name

        public AliasedString Name { get; private set; }

        #endregion

        #region SectionXID

        public Guid SectionXID
        {
            get { return _data.SectionXID; }
            set { _data.SectionXID = value; OnPropertyChanged("SectionXID"); }
        }

        #endregion

        #region SectionZID

        public Guid SectionZID
        {
            get { return _data.SectionZID; }
            set { _data.SectionZID = value; OnPropertyChanged("SectionZID"); }
        }

        #endregion

        #region SectionZAnchorPlane

        public PlateAnchorPlane SectionZAnchorPlane
        {
            get { return _data.SectionZAnchorPlane; }
            set { _data.SectionZAnchorPlane = value; OnPropertyChanged("SectionZAnchorPlane"); }
        }

        #endregion

        #region OffsetSectionZInYLocalDir

        public double OffsetSectionZInYLocalDir
        {
            get { return _data.OffsetSectionZInYLocalDir; }
            set { _data.OffsetSectionZInYLocalDir = value; OnPropertyChanged("OffsetSectionZInYLocalDir"); }
        }

        #endregion

        #region Version

        public int Version
        {
            get { return _data.Version; }
            set { _data.Version = value; OnPropertyChanged("Version"); }
        }

        #endregion

        #region LastChanged

        /// <summary>
        /// Setting LastChanged only stores the given value. Nothing here updates it or Version
        /// automatically when other properties change.
        /// </summary>
        public DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set { _data.LastChanged = value; OnPropertyChanged("LastChanged"); }
        }

        #endregion

        #region Status

        public DatabaseStatus Status
        {
            get { return _data.Status; }
            set { _data.Status = value; OnPropertyChanged("Status"); }
        }

        #endregion

        #region ReadOnly

        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            // ReadOnly is just a stored flag: the setters in this class, including those of
            // Version and Status, do not check it before writing.
            set { _data.ReadOnly = value; OnPropertyChanged("ReadOnly"); }
        }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(PlateSection other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PlateSection
        #endregion
    }
}
