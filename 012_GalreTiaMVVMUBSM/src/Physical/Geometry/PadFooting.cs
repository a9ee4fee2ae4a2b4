/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PadFooting data object. Its enum-like and identifier
 * values are stored in the wrapped _data and notify after each write. Its name, reference
 * position, LocalCS and extra parameters are wrapper objects set only inside the class. Parts
 * holds PadFootingPart wrappers, and equality compares the wrapped data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PadFooting : NotifyObject<GalreTia.UBSM.Physical.Geometry.PadFooting>, IEquatable<PadFooting>
    {
        #region properties

        #region ID

        public int ID
        {
            get { return _data.ID; }
            set { _data.ID = value; OnPropertyChanged("ID"); }
        }

        #endregion

        #region Name

        public AliasedString Name { get; private set; }

        #endregion

        #region ReferencePointPosition

        /// <summary>
        /// Reuses the BarPosition wrapper, so this reference point carries both a Vector3 location
        /// and an Eccentricity, just like a bar end.
        /// </summary>
        public BarPosition ReferencePointPosition { get; private set; }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region PadFootingType

        public PadFootingType PadFootingType
        {
            get { return _data.PadFootingType; }
            set { _data.PadFootingType = value; OnPropertyChanged("PadFootingType"); }
        }

        #endregion

        #region Parts

        public ObservableNotifyCollection<PadFootingPart, GalreTia.UBSM.Physical.Geometry.PadFootingPart> Parts { get; private set; }

        #endregion

        #region CardinalPoint

        /// <summary>
        /// Uses the same BarCardinalPoint type as Bar.CardinalPoint. The setter raises its
        /// notification on every assignment, even when the value is unchanged.
        /// </summary>
        public BarCardinalPoint CardinalPoint
        {
            get { return _data.CardinalPoint; }
            set { _data.CardinalPoint = value; OnPropertyChanged("CardinalPoint"); }
        }

        #endregion

        #region AdditionalParameters

        public KeyValues AdditionalParameters { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(PadFooting other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PadFooting
        #endregion
    }
}
