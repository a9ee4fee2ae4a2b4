/*
 * Wraps a GalreTia.UBSM.Analysis.Function data object for binding. The simple values pass reads
 * and writes straight through to the wrapped _data and then raise a change notification named
 * after the property. The points are exposed as a MultiLinear wrapper, and equality is that of the
 * wrapped data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using Interpolation = GalreTia.UBSM.Math.Interpolation;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class Function : NotifyObject<GalreTia.UBSM.Analysis.Function>, IEquatable<Function>
    {
        #region properties

        #region ID

        public int ID
        {
            get { return _data.ID; }
            // The notification string must match the property name exactly, or bound listeners
            // will not refresh. It fires after the write, so handlers already read the new value.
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

        #region QuantityX

        public Quantity QuantityX
        {
            get { return _data.QuantityX; }
            set { _data.QuantityX = value; OnPropertyChanged("QuantityX"); }
        }

        #endregion

        #region QuantityY

        public Quantity QuantityY
        {
            get { return _data.QuantityY; }
            set { _data.QuantityY = value; OnPropertyChanged("QuantityY"); }
        }

        #endregion

        #region Points

        public MultiLinear Points { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(Function other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Function
        #endregion
    }
}
