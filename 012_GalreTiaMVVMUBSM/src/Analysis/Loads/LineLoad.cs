/*
 * Wraps a line load for binding. Reference type and ID, both distances and the load type pass
 * through to the wrapped _data with change notices. Start and end force and moment are nested
 * Vector3 wrappers, and the participating members are an observable list of integer IDs. The start
 * values F1, M1 and Distance1 and the end values F2, M2 and Distance2 are kept separately.
 * Equality is that of the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.LineLoad;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class LineLoad : NotifyObject<Data>, System.IEquatable<LineLoad>
    {
        #region Equals
        public bool Equals(LineLoad other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ReferenceType
        /// <summary>
        /// ReferenceType and ReferenceID are set separately, so a change of type leaves the old ID
        /// in place until it is set too.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.GeometryReferenceType ReferenceType { get { return _data.ReferenceType; } set { _data.ReferenceType = value; OnPropertyChanged("ReferenceType"); } }
        #endregion

        #region ReferenceID
        public int ReferenceID { get { return _data.ReferenceID; } set { _data.ReferenceID = value; OnPropertyChanged("ReferenceID"); } }
        #endregion

        #region ParticipatingMembers
        private ObservableNotifyCollection<intNotifyObject, int> i_ParticipatingMembers = null;
        /// <summary>
        /// Member IDs kept as intNotifyObject wrappers, separate from ReferenceID.
        /// </summary>
        public ObservableNotifyCollection<intNotifyObject, int> ParticipatingMembers { get { return i_ParticipatingMembers; } private set { i_ParticipatingMembers = value; } }
        #endregion

        #region F1
        private Math.Vector3 i_F1 = null;
        /// <summary>
        /// F1 and M1 are the force and moment paired with Distance1, and F2 and M2 are paired with
        /// Distance2. Each vector is a nested wrapper that only this class can replace.
        /// </summary>
        public Math.Vector3 F1 { get { return i_F1; } private set { i_F1 = value; } }
        #endregion

        #region M1
        private Math.Vector3 i_M1 = null;
        public Math.Vector3 M1 { get { return i_M1; } private set { i_M1 = value; } }
        #endregion

        #region Distance1
        /// <summary>
        /// Distance1 and Distance2 are stored as given, with no check that one is less than the
        /// other or that either lies within a range.
        /// </summary>
        public double Distance1 { get { return _data.Distance1; } set { _data.Distance1 = value; OnPropertyChanged("Distance1"); } }
        #endregion

        #region F2
        private Math.Vector3 i_F2 = null;
        public Math.Vector3 F2 { get { return i_F2; } private set { i_F2 = value; } }
        #endregion

        #region M2
        private Math.Vector3 i_M2 = null;
        public Math.Vector3 M2 { get { return i_M2; } private set { i_M2 = value; } }
        #endregion

        #region Distance2
        public double Distance2 { get { return _data.Distance2; } set { _data.Distance2 = value; OnPropertyChanged("Distance2"); } }
        #endregion

        #region LoadType
        /// <summary>
        /// LoadType is stored in _data, and the setter does not change the force or moment vectors.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.LineLoadType LoadType { get { return _data.LoadType; } set { _data.LoadType = value; OnPropertyChanged("LoadType"); } }
        #endregion

    }
}
