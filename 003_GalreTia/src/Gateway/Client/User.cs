/*
 * Holds a user's profile as observable client state. Each property setter stores its value in a
 * private field and raises a change notification through the Notifier base. A user arrives from
 * the remoting contract through the internal constructor, which copies each field and wraps a
 * clone of the remote color data. Clone and UpdateFields also copy the color by cloning it. Equals
 * compares every field, and DisplayName needs no separate check because it shares its field with
 * UserName.
 */
using System;
using GalreTia.MVVM.UBSM.Visualisation;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    ///     A simple object representing a user
    /// </summary>
    public class User : Notifier, ICloneable, IEquatable<User>, IIdentifiable
    {
        private Guid _id;
        private string _uname;
        private Color _clr;
        private bool _online;
        private DateTime _ll;
        private string _dep;

        /// <summary>
        ///     The id of the user
        /// </summary>
        public Guid ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged(nameof(ID));
            }
        }

        /// <summary>
        /// Reads and writes the same field as UserName, so a change through either name alters
        /// both. Each setter, however, announces only its own property name.
        /// </summary>
        public string DisplayName
        {
            get { return _uname; }
            set
            {
                _uname = value;
                OnPropertyChanged(nameof (DisplayName));
            }
        }

        /// <summary>
        ///     The name of the user
        /// </summary>
        public string UserName
        {
            get { return _uname; }
            set
            {
                _uname = value;
                OnPropertyChanged(nameof(UserName));
            }
        }
        
        /// <summary>
        ///     The color of the user
        /// </summary>
        public Color Color
        {
            get { return _clr; }
            set
            {
                _clr = value;
                OnPropertyChanged(nameof(Color));
            }
        }
        
        /// <summary>
        ///     The status of the user (online)
        /// </summary>
        public bool IsOnline
        {
            get { return _online; }
            set
            {
                // A notification is raised only when the value actually changes. The name,
                // department and color setters notify on every assignment.
                if (value != _online)
                {
                    _online = value;
                    OnPropertyChanged(nameof(IsOnline));
                }
            }
        }
        
        /// <summary>
        ///     The date/time of the login of the user
        /// </summary>
        public DateTime LastLoginTime
        {
            get { return _ll; }
            set
            {
                if (value != _ll)
                {
                    _ll = value;
                    OnPropertyChanged(nameof(LastLoginTime));
                }
            }
        }
        
        /// <summary>
        ///     The department of the user
        /// </summary>
        public string Department
        {
            get { return _dep; }
            set
            {
                _dep = value;
                OnPropertyChanged(nameof(Department));
            }
        }

        /// <summary>
        ///     Default constructor
        /// </summary>
        public User()
        {
        }

        /// <summary>
        ///     Transforms the specified user in a user that the client should know
        /// </summary>
        /// <param name="usr">The user to transform</param>
        internal User(GalreTia.Gateway.Contracts.Remoting.User usr) : this()
        {
            ID = usr.ID;
            UserName = usr.UserName;
            Department = usr.Department;
            IsOnline = usr.IsOnline;
            LastLoginTime = usr.LastLogin;
            // The remote color data is cloned and wrapped in a client Color, so this object does
            // not keep the contract's instance.
            Color = new Color{Data = usr.Color.Clone() as GalreTia.UBSM.Visualisation.Color};
        }

        public object Clone()
        {
            // DisplayName is not set separately because it shares its field with UserName.
            return new User
            {
                ID = ID,
                UserName = UserName,
                IsOnline = IsOnline,
                Department = Department,
                LastLoginTime = LastLoginTime,
                Color = Color?.Clone() as Color
            };
        }

        /// <summary>
        /// String.Compare with false compares case-sensitively, and two null strings count as
        /// equal. For Color, if either side is null the references are compared, so two null colors
        /// match but one null does not. Otherwise Color.Equals decides.
        /// </summary>
        public bool Equals(User other)
        {
            return other != null &&
                (ID == other.ID) &&
                (IsOnline == other.IsOnline) &&
                (LastLoginTime == other.LastLoginTime) &&
                (String.Compare(UserName, other.UserName, false) == 0) &&
                (String.Compare(Department, other.Department, false) == 0) &&
                (Color == null || other.Color == null ? Color == other.Color : Color.Equals(other.Color));
        }

        void IIdentifiable.UpdateFields(IIdentifiable updatesource)
        {
            // Only the exact User type is accepted, so a derived type also gets the exception. ID
            // is never copied, so the target keeps its identity.
            if (updatesource.GetType() == typeof(User))
            {
                var u = (User)updatesource;
                // Name and department are assigned only when they differ, so unchanged values
                // raise no notification. IsOnline and LastLoginTime filter equal values in their
                // own setters.
                if (String.Compare(UserName, u.UserName, false) != 0) UserName = u.UserName;
                if (String.Compare(Department, u.Department, false) != 0) Department = u.Department;
                IsOnline = u.IsOnline;
                LastLoginTime = u.LastLoginTime;

                // Uses the same null rule as Equals and stores a clone, so this user does not keep
                // the source's Color instance.
                if (Color == null || u.Color == null ? Color != u.Color : !Color.Equals(u.Color))
                    Color = u.Color?.Clone() as Color;
            }
            else
                throw new ArgumentException("Should be a User");
        }
    }
}
