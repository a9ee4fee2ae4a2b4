/*
 * Wraps a plate group record for binding. ID and GroupType pass through to the wrapped _data with
 * a change notice, while the name and the member list are nested wrappers. Equality follows the
 * wrapped data, so other must not be null.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.PlateGroup;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class PlateGroup : NotifyObject<Data>, System.IEquatable<PlateGroup>
    {
        #region Equals
        public bool Equals(PlateGroup other)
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
        public GalreTia.UBSM.Analysis.Geometry.PlateGroupType GroupType { get { return _data.GroupType; } set { _data.GroupType = value; OnPropertyChanged("GroupType"); } }
        #endregion

        #region PlateIDs
        /// <summary>
        /// Member plates are kept as integer IDs, each wrapped in an intNotifyObject. The group
        /// holds no Plate objects, only their IDs.
        /// </summary>
        private ObservableNotifyCollection<intNotifyObject, int> i_PlateIDs = null;
        public ObservableNotifyCollection<intNotifyObject, int> PlateIDs { get { return i_PlateIDs; } private set { i_PlateIDs = value; } }
        #endregion

    }
}
