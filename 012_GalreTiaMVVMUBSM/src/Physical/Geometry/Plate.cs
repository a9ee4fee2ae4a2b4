/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.Plate data object for binding. The anchor plane, offset,
 * identifier and section reference are held only in the wrapped _data, with a change notification
 * raised after each write. The geometry is exposed through wrappers with private setters: an outer
 * polygon and a collection of cut-out polygons, both using the Polygon wrapper, plus eccentricity,
 * LocalCS and reference point. Material overrides and additional parameters complete the set.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class Plate : NotifyObject<GalreTia.UBSM.Physical.Geometry.Plate>, IEquatable<Plate>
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

        /// <summary>
        /// OuterPolygon is a single Polygon, while CutOutPolygons below is a collection of them.
        /// Both use the same wrapper, so circle values and vertex lists are available in either
        /// role.
        /// </summary>
        public Polygon OuterPolygon { get; private set; }

        #endregion

        #region BoundingBoxAnchorPlane

        public PlateAnchorPlane BoundingBoxAnchorPlane
        {
            get { return _data.BoundingBoxAnchorPlane; }
            set { _data.BoundingBoxAnchorPlane = value; OnPropertyChanged("BoundingBoxAnchorPlane"); }
        }

        #endregion

        #region BoundingBoxOffsetY

        /// <summary>
        /// Any double is accepted and stored as is. The value reaches the data before the
        /// notification, so bound readers see it immediately.
        /// </summary>
        public double BoundingBoxOffsetY
        {
            get { return _data.BoundingBoxOffsetY; }
            set { _data.BoundingBoxOffsetY = value; OnPropertyChanged("BoundingBoxOffsetY"); }
        }

        #endregion

        #region Eccentricity

        public Eccentricity Eccentricity { get; private set; }

        #endregion

        #region CutOutPolygons

        public ObservableNotifyCollection<Polygon, GalreTia.UBSM.Physical.Geometry.Polygon> CutOutPolygons { get; private set; }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region ReferencePoint

        public Vector3 ReferencePoint { get; private set; }

        #endregion

        #region SectionID

        public Guid SectionID
        {
            get { return _data.SectionID; }
            set { _data.SectionID = value; OnPropertyChanged("SectionID"); }
        }

        #endregion

        #region MaterialOverrides

        public ObservableNotifyCollection<GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }

        #endregion

        #region AdditionalParameters

        public KeyValues AdditionalParameters { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(Plate other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Plate
        #endregion
    }
}
