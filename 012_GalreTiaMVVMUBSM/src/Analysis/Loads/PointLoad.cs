/*
 * Wraps a point load for binding. Reference type and ID, distance and the alignment flag pass
 * through to the wrapped _data with change notices. Force F and moment M are nested Vector3
 * wrappers, and the participating members are an observable list of integer IDs. Equality is
 * decided by the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.PointLoad;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class PointLoad : NotifyObject<Data>, System.IEquatable<PointLoad>
    {
        #region Equals
        public bool Equals(PointLoad other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ReferenceType
        /// <summary>
        /// ReferenceType and ReferenceID are independent setters, so a change of type leaves the
        /// old ID until it is changed too.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.GeometryReferenceType ReferenceType { get { return _data.ReferenceType; } set { _data.ReferenceType = value; OnPropertyChanged("ReferenceType"); } }
        #endregion

        #region ReferenceID
        public int ReferenceID { get { return _data.ReferenceID; } set { _data.ReferenceID = value; OnPropertyChanged("ReferenceID"); } }
        #endregion

        #region ParticipatingMembers
        private ObservableNotifyCollection<intNotifyObject, int> i_ParticipatingMembers = null;
        /// <summary>
        /// Member IDs wrapped as intNotifyObject items, kept apart from ReferenceID.
        /// </summary>
        public ObservableNotifyCollection<intNotifyObject, int> ParticipatingMembers { get { return i_ParticipatingMembers; } private set { i_ParticipatingMembers = value; } }
        #endregion

        #region F
        private Math.Vector3 i_F = null;
        /// <summary>
        /// F and M are separate nested wrappers, so changes to their components are reported by
        /// those objects and not by the point load.
        /// </summary>
        public Math.Vector3 F { get { return i_F; } private set { i_F = value; } }
        #endregion

        #region M
        private Math.Vector3 i_M = null;
        public Math.Vector3 M { get { return i_M; } private set { i_M = value; } }
        #endregion

        #region Distance
        /// <summary>
        /// Distance is stored as any double, with no range check.
        /// </summary>
        public double Distance { get { return _data.Distance; } set { _data.Distance = value; OnPropertyChanged("Distance"); } }
        #endregion

        #region IsAlignedWithLocalCS
        /// <summary>
        /// IsAlignedWithLocalCS is a flag stored in _data, and setting it does not change F or M.
        /// </summary>
        public bool IsAlignedWithLocalCS { get { return _data.IsAlignedWithLocalCS; } set { _data.IsAlignedWithLocalCS = value; OnPropertyChanged("IsAlignedWithLocalCS"); } }
        #endregion

    }
}
