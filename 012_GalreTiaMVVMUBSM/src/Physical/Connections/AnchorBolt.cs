using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Connections;
using System;
using System.Linq;

namespace GalreTia.MVVM.UBSM.Physical.Connections
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Physical.Connections.AnchorBolt"/> for the mvvm model.
    /// </summary>
    public class AnchorBolt : NotifyObject<GalreTia.UBSM.Physical.Connections.AnchorBolt>, IEquatable<AnchorBolt>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="AnchorBolt" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="AnchorBolt" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="AnchorBolt" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(AnchorBolt other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the unique identifier of the bolt.
        /// </summary>
        public Guid ID
        {
            // The getter reads straight from the wrapped data object, so a change made to that
            // object elsewhere is seen here but raises no change notification.
            get => _data.ID;
            set
            {
                // The data object is written before notifying, so bound views that re-read the
                // property on the notification see the new value.
                _data.ID = value;
                // Notification is raised on every assignment, even when the value is unchanged.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the name of the bolt.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }

        /// <summary>
        /// Gets or sets the bolt material.
        /// </summary>
        public Guid MaterialID
        {
            get => _data.MaterialID;
            set
            {
                // Only the material identifier is stored here; the material itself is held
                // elsewhere and looked up by this value.
                _data.MaterialID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the bolt diameter (in millimetres).
        /// </summary>
        public Double Diameter
        {
            get => _data.Diameter;
            set
            {
                // The value is passed through as given; no range check is made, so zero or
                // negative diameters reach the data object.
                _data.Diameter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the overall bolt length (in millimetres).
        /// </summary>
        public Double Length
        {
            get => _data.Length;
            set
            {
                // No check ties the overall length to the thread length; keeping thread length
                // within overall length is left to callers.
                _data.Length = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the method used to profile the bolt threads.
        /// </summary>
        public ThreadMethod ThreadMethod
        {
            get => _data.ThreadMethod;
            set
            {
                _data.ThreadMethod = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if the thread is continous down the bolt.
        /// </summary>
        public ThreadType ThreadType
        {
            get => _data.ThreadType;
            set
            {
                _data.ThreadType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the length of the bolt thread from the end.
        /// </summary>
        public Double ThreadLength
        {
            get => _data.ThreadLength;
            set
            {
                // Thread length is measured from the end of the bolt, so together with Length it
                // fixes where threading starts.
                _data.ThreadLength = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Gets or sets the thread pitch of the bolt (in millimetres).
        /// </summary>
        public Double ThreadPitch
        {
            get => _data.ThreadPitch;
            set
            {
                _data.ThreadPitch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the type of anchor shape.
        /// </summary>
        public AnchorType AnchorType
        {
            get => _data.AnchorType;
            set
            {
                _data.AnchorType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets any additional information bound to the AnchorBolt.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.KeyValues Information { get; private set; }

        #region Versioning and Status
        /// <summary>
        /// Gets or sets the version of the AnchorBolt
        /// </summary>
        public int Version
        {
            get => _data.Version;
            set
            {
                // Version, LastChanged and Status are stored as given and never updated
                // automatically when other properties change; callers must keep them in step.
                _data.Version = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the date the AnchorBolt was lastly changed.
        /// </summary>
        public DateTime LastChanged
        {
            get => _data.LastChanged;
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the status of the AnchorBolt
        /// </summary>
        public DatabaseStatus Status
        {
            get => _data.Status;
            set
            {
                _data.Status = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if the AnchorBolt can be edited
        /// </summary>
        public bool ReadOnly
        {
            get => _data.ReadOnly;
            set
            {
                // ReadOnly is only a stored flag; setters on this wrapper do not consult it, so
                // edits are still accepted while it is set.
                _data.ReadOnly = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #endregion
    }
}
