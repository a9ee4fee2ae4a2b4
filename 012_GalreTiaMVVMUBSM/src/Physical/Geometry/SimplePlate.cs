/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.SimplePlate data object. Plain values such as the anchor
 * plane, offset, thickness and material are forwarded to the wrapped _data, with a change
 * notification after each write. The name, outer polygon, eccentricity, LocalCS, reference point
 * and modifiers are wrapper objects assignable only inside the class. Compared with Plate it has a
 * single MaterialID and a Thickness instead of a SectionID with MaterialOverrides, and it has no
 * cut-out polygons.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class SimplePlate : NotifyObject<GalreTia.UBSM.Physical.Geometry.SimplePlate>, IEquatable<SimplePlate>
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

        #region OuterPolygon

        public Polygon OuterPolygon { get; private set; }

        #endregion

        #region AnchorPlane

        public PlateAnchorPlane AnchorPlane
        {
            get { return _data.AnchorPlane; }
            set { _data.AnchorPlane = value; OnPropertyChanged("AnchorPlane"); }
        }

        #endregion

        #region OffsetY

        public double OffsetY
        {
            get { return _data.OffsetY; }
            set { _data.OffsetY = value; OnPropertyChanged("OffsetY"); }
        }

        #endregion

        #region Eccentricity

        public Eccentricity Eccentricity { get; private set; }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region ReferencePoint

        public Vector3 ReferencePoint { get; private set; }

        #endregion

        #region Thickness

        /// <summary>
        /// No bound check is applied, so a zero or negative thickness is stored unchanged.
        /// </summary>
        public double Thickness
        {
            get { return _data.Thickness; }
            set { _data.Thickness = value; OnPropertyChanged("Thickness"); }
        }

        #endregion

        #region MaterialID

        public Guid MaterialID
        {
            get { return _data.MaterialID; }
            set { _data.MaterialID = value; OnPropertyChanged("MaterialID"); }
        }

        #endregion

        #region Modifiers

        /// <summary>
        /// Because PartModifiers.ContourCuts holds SimplePlate wrappers, a SimplePlate reached
        /// through ContourCuts can carry further modifiers of its own.
        /// </summary>
        public PartModifiers Modifiers { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(SimplePlate other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region SimplePlate
        #endregion
    }
}
