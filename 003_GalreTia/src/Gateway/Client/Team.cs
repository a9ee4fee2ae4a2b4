/*
 * Client-side team model filled from a remoting Team, with each remoting member turned into a
 * TeamMember whose role is mapped through Converters. Clone copies members one by one. Equals and
 * UpdateFields both compare member lists position by position, so the same members in a different
 * order count as different. UpdateFields merges another Team into this instance, changing only
 * Name and Members, and only when they differ.
 */
using GalreTia.Gateway.Contracts.Remoting;
namespace GalreTia.Gateway.Client
{
    public class Team : Notifier, System.ICloneable, System.IEquatable<Team>, IIdentifiable
    {
        #region Properties

        private System.Guid _id;
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; this.OnPropertyChanged("ID"); }
        }

        private string _n;
        public string Name
        {
            get { return _n; }
            set { _n = value; this.OnPropertyChanged("Name"); }
        }

        public ObservableCollection<TeamMember> Members
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        public Team()
        {
            this.Members = new ObservableCollection<TeamMember>();
        }

        internal Team(Contracts.Remoting.Team t)
            : this()
        {
            this.ID = t.ID;
            this.Name = t.Name;
            foreach (Contracts.Remoting.TeamMember mem in t.Members)
                this.Members.Add(new TeamMember(mem));
        }
        #endregion

        #region ICloneable
        public object Clone()
        {
            Team t = new Team() { ID = this.ID, Name = this.Name };
            foreach (TeamMember mem in this.Members)
                t.Members.Add(mem.Clone() as TeamMember);

            return t;
        }
        #endregion

        #region IEquatable
        /// <summary>
        /// Checks ID, then Name with a case-sensitive String.Compare, where two nulls count as
        /// equal, then the member count; the loop then compares members pairwise and stops at the
        /// first mismatch.
        /// </summary>
        public bool Equals(Team other)
        {
            bool result = this.ID == other.ID &&
                  System.String.Compare(this.Name, other.Name, false) == 0 &&
                  this.Members.Count == other.Members.Count;
            int i = 0;
            while (result && i < this.Members.Count)
                result = this.Members[i].Equals(other.Members[i++]);

            return result;
        }
        #endregion

        #region IIdentifiable
        /// <summary>
        /// Reachable only through an IIdentifiable reference. ID is never changed. Only an object
        /// whose runtime type is exactly Team is accepted; a derived type also gets the
        /// ArgumentException.
        /// </summary>
        void IIdentifiable.UpdateFields(IIdentifiable updatesource)
        {
            if (updatesource.GetType() == typeof(Team))
            {
                Team other = (Team)updatesource;
                // Assigning only on a difference avoids a needless Name change notification.
                if (System.String.Compare(this.Name, other.Name, false) != 0)   //update name
                    this.Name = other.Name;
                //check members
                bool equalmembers = this.Members.Count == other.Members.Count;
                int i = 0;
                while (equalmembers && i < this.Members.Count)
                    equalmembers = this.Members[i].Equals(other.Members[i++]); //equalmembers iff all members equal

                // Any difference replaces the whole list with clones, so this team never shares
                // TeamMember instances with updatesource; for example, members [A, B] against [B,
                // A] are cleared and refilled as B, A.
                if (!equalmembers)
                {
                    this.Members.Clear();
                    foreach (TeamMember m in other.Members)
                        this.Members.Add(m.Clone() as TeamMember);
                }
            }
            else throw new System.ArgumentException("Should be a Team");
        }
        #endregion

        #region TeamMember

        /// <summary>
        /// Role values come from the remoting role through Converters in the TeamMember
        /// constructor.
        /// </summary>
        public enum MemberRole { Administrator, Contributor, Subscriber }

        public class TeamMember : Notifier, System.ICloneable, System.IEquatable<TeamMember>
        {
            #region Properties

            private System.Guid _usrid;
            public System.Guid UserID
            {
                get { return _usrid; }
                set { _usrid = value; this.OnPropertyChanged("UserID"); }
            }

            private MemberRole _rl;
            public MemberRole Role
            {
                get { return _rl; }
                set { _rl = value; this.OnPropertyChanged("Role"); }
            }
            #endregion

            #region Constructors

            public TeamMember() { }

            internal TeamMember(Contracts.Remoting.TeamMember mem)
                : this()
            {
                this.UserID = mem.UserID;
                this.Role = Converters.Convert(mem.Role);
            }
            #endregion

            #region ICloneable
            public object Clone()
            {
                TeamMember tm = new TeamMember() { UserID = this.UserID, Role = this.Role };
                return tm;
            }
            #endregion

            #region IEquatable
            /// <summary>
            /// Compares only UserID and Role; Team.Equals and UpdateFields rely on this for their
            /// position-by-position member checks.
            /// </summary>
            public bool Equals(TeamMember other)
            {
                return this.UserID == other.UserID && this.Role == other.Role;
            }
            #endregion
        }
        #endregion
    }
}
