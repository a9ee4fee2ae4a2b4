/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PartModifiers data object as three collections, each
 * typed over a wrapper and its data type. Bar, PolyBar and SimplePlate each expose an instance of
 * it as Modifiers.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PartModifiers : NotifyObject<GalreTia.UBSM.Physical.Geometry.PartModifiers>, IEquatable<PartModifiers>
    {
        #region properties
        #region PlaneModifiers

        public ObservableNotifyCollection<PlaneModifier, GalreTia.UBSM.Physical.Geometry.PlaneModifier> PlaneModifiers { get; private set; }

        #endregion

        #region ContourCuts

        /// <summary>
        /// ContourCuts holds SimplePlate wrappers, and SimplePlate itself carries a PartModifiers,
        /// so this structure can nest.
        /// </summary>
        public ObservableNotifyCollection<SimplePlate, GalreTia.UBSM.Physical.Geometry.SimplePlate> ContourCuts { get; private set; }

        #endregion

        #region HoleGroups

        public ObservableNotifyCollection<HoleGroup, GalreTia.UBSM.Physical.Geometry.HoleGroup> HoleGroups { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(PartModifiers other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PartModifiers
        #endregion
    }
}
