/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PolyBar data object with most of the shape of Bar: two
 * BarPosition ends, a cardinal point, a section reference, material overrides, modifiers and
 * additional parameters. It adds two collections, one of PolylineVertex wrappers and one of
 * CoordinateSystem wrappers. Scalar values pass through to the wrapped _data and notify after
 * writing, and wrapper members can be assigned only inside the class.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PolyBar : NotifyObject<GalreTia.UBSM.Physical.Geometry.PolyBar>, IEquatable<PolyBar>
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

        #region Begin

        public BarPosition Begin { get; private set; }

        #endregion

        #region End

        public BarPosition End { get; private set; }

        #endregion

        #region CardinalPoint

        public BarCardinalPoint CardinalPoint
        {
            get { return _data.CardinalPoint; }
            set { _data.CardinalPoint = value; OnPropertyChanged("CardinalPoint"); }
        }

        #endregion

        #region InnerVertices

        /// <summary>
        /// Begin and End are held as separate BarPosition members, outside this collection. Each
        /// PolylineVertex carries a Vector3 Location, a Vector3 GlobalOffset and a Chamfer.
        /// </summary>
        public ObservableNotifyCollection<PolylineVertex, GalreTia.UBSM.Physical.Geometry.PolylineVertex> InnerVertices { get; private set; }

        #endregion

        #region LocalCSs

        /// <summary>
        /// Plural counterpart of Bar.LocalCS: a collection of CoordinateSystem wrappers typed with
        /// the GalreTia.UBSM.Math.CoordinateSystem data type. No count relation to InnerVertices is
        /// enforced here.
        /// </summary>
        public ObservableNotifyCollection<CoordinateSystem, GalreTia.UBSM.Math.CoordinateSystem> LocalCSs { get; private set; }

        #endregion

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

        #region Modifiers

        public PartModifiers Modifiers { get; private set; }

        #endregion

        #region AdditionalParameters

        public KeyValues AdditionalParameters { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(PolyBar other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PolyBar
        #endregion
    }
}
