/*
 * Wraps a GalreTia.UBSM.Analysis.MaterialProperties data object so views can bind to it. The
 * identifiers and flags are stored only in the wrapped _data, and each setter writes there before
 * raising a change notification named after the property.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class MaterialProperties : NotifyObject<GalreTia.UBSM.Analysis.MaterialProperties>, IEquatable<MaterialProperties>
    {
        #region properties

        #region ID

        public int ID
        {
            get { return _data.ID; }
            set { _data.ID = value; OnPropertyChanged("ID"); }
        }

        #endregion

        #region MaterialID

        public Guid MaterialID
        {
            get { return _data.MaterialID; }
            set { _data.MaterialID = value; OnPropertyChanged("MaterialID"); }
        }

        #endregion

        #region IsFireCoating

        public bool IsFireCoating
        {
            get { return _data.IsFireCoating; }
            set { _data.IsFireCoating = value; OnPropertyChanged("IsFireCoating"); }
        }

        #endregion

        #region IsStructural

        public bool IsStructural
        {
            get { return _data.IsStructural; }
            set { _data.IsStructural = value; OnPropertyChanged("IsStructural"); }
        }

        #endregion

        #region PropertyGroups

        /// <summary>
        /// The type arguments name both the MaterialPropertyGroup wrapper type and the
        /// GalreTia.UBSM.Analysis.MaterialPropertyGroup data type. The private setter means only
        /// this class can replace the collection instance itself.
        /// </summary>
        public ObservableNotifyCollection<MaterialPropertyGroup, GalreTia.UBSM.Analysis.MaterialPropertyGroup> PropertyGroups { get; private set; }

        #endregion

        #endregion

        #region IEquatable

        public bool Equals(MaterialProperties other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region MaterialProperties
        #endregion
    }
}
