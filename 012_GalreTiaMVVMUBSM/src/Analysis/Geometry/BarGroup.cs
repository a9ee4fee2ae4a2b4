/*
 * Wraps a bar group record for binding. ID and GroupType read and write the wrapped _data and
 * raise OnPropertyChanged, while the name and the member list are their own wrapper objects.
 * Equality follows the wrapped data, so other must not be null.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.BarGroup;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class BarGroup : NotifyObject<Data>, System.IEquatable<BarGroup>
    {
        #region Equals
        public bool Equals(BarGroup other)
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

        #region GroupType
        public GalreTia.UBSM.Analysis.Geometry.BarGroupType GroupType { get { return _data.GroupType; } set { _data.GroupType = value; OnPropertyChanged("GroupType"); } }
        #endregion

        #region BarIDs
        /// <summary>
        /// Members are kept as integer bar IDs, each wrapped in an intNotifyObject, not as Bar
        /// objects. Matching an ID to a bar is left to the code that reads the list.
        /// </summary>
        private ObservableNotifyCollection<intNotifyObject, int> i_BarIDs = null;
        public ObservableNotifyCollection<intNotifyObject, int> BarIDs { get { return i_BarIDs; } private set { i_BarIDs = value; } }
        #endregion

    }
}
