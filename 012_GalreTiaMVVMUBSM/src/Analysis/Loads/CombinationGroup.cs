/*
 * Wraps a group of load combinations for binding. ID, Standard and Category pass through to the
 * wrapped _data with a change notice. The name and the list of Combination wrappers are nested
 * objects with private setters. Equality is that of the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.CombinationGroup;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class CombinationGroup : NotifyObject<Data>, System.IEquatable<CombinationGroup>
    {
        #region Equals
        public bool Equals(CombinationGroup other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        #endregion

        #region Name
        private General.AliasedString i_Name = null;
        public General.AliasedString Name { get { return i_Name; } private set { i_Name = value; } }
        #endregion

        #region Standard
        /// <summary>
        /// Standard and Category are stored separately, and neither setter checks or changes the
        /// other or the combinations already in the list.
        /// </summary>
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard"); } }
        #endregion
        #region Category
        public GalreTia.UBSM.Analysis.Loads.CombinationCategory Category { get { return _data.Category; } set { _data.Category = value; OnPropertyChanged("Category"); } }
        #endregion

        #region Combinations
        /// <summary>
        /// Holds Combination wrappers. Adding to or removing from this list raises no notice on the
        /// group itself.
        /// </summary>
        private ObservableNotifyCollection<Combination, GalreTia.UBSM.Analysis.Loads.Combination> i_Combinations = null;
        public ObservableNotifyCollection<Combination, GalreTia.UBSM.Analysis.Loads.Combination> Combinations { get { return i_Combinations; } private set { i_Combinations = value; } }
        #endregion

    }
}
