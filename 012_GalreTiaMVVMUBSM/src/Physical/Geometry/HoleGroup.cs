/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.HoleGroup data object for binding. Identifier,
 * coordinate system type, hole type and diameter pass through to the wrapped _data, with a change
 * notification after each write. Positions, LocalCS, ReferencePoint and Information are wrapper
 * objects that only this class can assign. PartModifiers.HoleGroups holds collections of these
 * wrappers.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;
using CoordinateSystemType = GalreTia.UBSM.Math.CoordinateSystemType;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class HoleGroup : NotifyObject<GalreTia.UBSM.Physical.Geometry.HoleGroup>, IEquatable<HoleGroup>
    {
        #region properties

        #region ID

        public int ID
        {
            get { return _data.ID; }
            set { _data.ID = value; OnPropertyChanged("ID"); }
        }

        #endregion

        #region CoordinateSystemType

        public CoordinateSystemType CoordinateSystemType
        {
            get { return _data.CoordinateSystemType; }
            set { _data.CoordinateSystemType = value; OnPropertyChanged("CoordinateSystemType"); }
        }

        #endregion

        #region Positions

        /// <summary>
        /// Positions are typed over Vector2 wrappers, while ReferencePoint is a Vector3 wrapper.
        /// </summary>
        public ObservableNotifyCollection<Vector2, GalreTia.UBSM.Math.Vector2> Positions { get; private set; }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region ReferencePoint

        public Vector3 ReferencePoint { get; private set; }

        #endregion

        #region HoleType

        public HoleType HoleType
        {
            get { return _data.HoleType; }
            set { _data.HoleType = value; OnPropertyChanged("HoleType"); }
        }

        #endregion

        #region HoleDiameter

        public double HoleDiameter
        {
            get { return _data.HoleDiameter; }
            set { _data.HoleDiameter = value; OnPropertyChanged("HoleDiameter"); }
        }

        #endregion

        #region Information

        public KeyValues Information { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(HoleGroup other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region HoleGroup
        #endregion
    }
}
