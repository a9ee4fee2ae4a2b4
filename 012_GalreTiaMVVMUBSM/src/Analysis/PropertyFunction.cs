/*
 * Wraps a GalreTia.UBSM.Analysis.PropertyFunction data object. Its identifier, interpolation
 * choice and string Key are held in the wrapped _data, and each setter notifies after writing.
 * Points is a collection typed over the Vector2 wrapper and the GalreTia.UBSM.Math.Vector2 data
 * type.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Analysis;
using Interpolation = GalreTia.UBSM.Math.Interpolation;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class PropertyFunction : NotifyObject<GalreTia.UBSM.Analysis.PropertyFunction>, IEquatable<PropertyFunction>
    {
        #region properties

        #region ID

        public int ID
        {
            get { return _data.ID; }
            set { _data.ID = value; OnPropertyChanged("ID"); }
        }

        #endregion

        #region InterpolationMethod

        public Interpolation InterpolationMethod
        {
            get { return _data.InterpolationMethod; }
            set { _data.InterpolationMethod = value; OnPropertyChanged("InterpolationMethod"); }
        }

        #endregion

        #region Key

        public string Key
        {
            get { return _data.Key; }
            set { _data.Key = value; OnPropertyChanged("Key"); }
        }

        #endregion

        #region Points

        public ObservableNotifyCollection<Vector2, GalreTia.UBSM.Math.Vector2> Points { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        /// <summary>
        /// Compares the wrapped data objects, so two distinct wrappers around equal data count as
        /// equal. The other argument is dereferenced, so it must not be null.
        /// </summary>
        public bool Equals(PropertyFunction other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PropertyFunction

        #endregion
    }
}
