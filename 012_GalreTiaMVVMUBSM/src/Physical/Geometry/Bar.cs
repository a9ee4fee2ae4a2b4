/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.Bar data object for binding. Plain values live only in
 * the wrapped _data, so reading them always reflects that object, and each setter notifies after
 * writing it. Composite parts such as the two positions, the directrix, LocalCS and the modifiers
 * are exposed as their own wrapper objects behind private setters, next to the MaterialOverrides
 * collection. Equality compares the wrapped data alone.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class Bar : NotifyObject<GalreTia.UBSM.Physical.Geometry.Bar>, IEquatable<Bar>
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

        /// <summary>
        /// Begin and End share the BarPosition wrapper type but are separate properties. Only this
        /// class can assign either, so callers change a position through the BarPosition instance.
        /// </summary>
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

        #region Directrix

        public BarDirectrix Directrix { get; private set; }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region SectionID

        public Guid SectionID
        {
            get { return _data.SectionID; }
            set { _data.SectionID = value; OnPropertyChanged("SectionID"); }
        }

        #endregion

        #region MaterialOverrides

        /// <summary>
        /// Typed over the GuidMapItem wrapper and its GalreTia.UBSM.General.GuidMapItem data type.
        /// The same pairing appears on the other part wrappers that carry MaterialOverrides.
        /// </summary>
        public ObservableNotifyCollection<GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }

        #endregion

        #region SectionMirroredAroundZAxis

        public bool SectionMirroredAroundZAxis
        {
            get { return _data.SectionMirroredAroundZAxis; }
            set { _data.SectionMirroredAroundZAxis = value; OnPropertyChanged("SectionMirroredAroundZAxis"); }
        }

        #endregion

        #region Modifiers

        public PartModifiers Modifiers { get; private set; }

        #endregion

        #region AdditionalParameters

        public KeyValues AdditionalParameters { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(Bar other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Bar
        #endregion
    }
}
