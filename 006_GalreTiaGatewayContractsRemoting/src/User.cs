using System;
using GalreTia.UBSM.Visualisation;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// Defines a structure holding relevant information about a user.
    /// </summary>
    [Serializable]
    public class User
    {
        /// <summary>
        /// The unique identifier of the user.
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// Gets or sets the display name of the user. This name is used to identify the user.
        /// </summary>
        public String DisplayName { get; set; }
        /// <summary>
        /// The unique user name of the user.
        /// </summary>
        public String UserName { get; set; }
        /// <summary>
        /// Gets or sets the display colour.
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if the user is online.
        /// </summary>
        public Boolean IsOnline { get; set; }
        /// <summary>
        /// Gets or sets the time of the last login.
        /// </summary>
        public DateTime LastLogin { get; set; }
        /// <summary>
        /// The department of the user.
        /// </summary>
        public string Department { get; set; }
    }
}
