/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PadFootingPart data object. Section reference, mirroring
 * flag and height live in the wrapped _data, with a named notification after each write.
 * MaterialOverrides is a GuidMapItem collection behind a private setter. PadFooting.Parts holds
 * these wrappers.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PadFootingPart : NotifyObject<GalreTia.UBSM.Physical.Geometry.PadFootingPart>, IEquatable<PadFootingPart>
    {
        #region properties

        #region SectionID

        public Guid SectionID
        {
            get { return _data.SectionID; }
            set { _data.SectionID = value; OnPropertyChanged("SectionID"); }
        }

        #endregion

        #region SectionMirroredAroundZAxis

        public bool SectionMirroredAroundZAxis
        {
            get { return _data.SectionMirroredAroundZAxis; }
            set { _data.SectionMirroredAroundZAxis = value; OnPropertyChanged("SectionMirroredAroundZAxis"); }
        }

        #endregion

        #region MaterialOverrides

        public ObservableNotifyCollection<GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }

        #endregion

        #region Height

        /// <summary>
        /// Stored exactly as given, since nothing here rejects zero or negative heights. The
        /// notification fires after the data is updated.
        /// </summary>
        public double Height
        {
            get { return _data.Height; }
            set { _data.Height = value; OnPropertyChanged("Height"); }
        }

        #endregion
        #endregion

        #region IEquatable

        /// <summary>
        /// Equal when the wrapped part data are equal, so other must not be null.
        /// </summary>
        public bool Equals(PadFootingPart other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PadFootingPart
        #endregion
    }
}
