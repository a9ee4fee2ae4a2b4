using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A strucure defining the attributes of a community of users.
    /// </summary>
    [Serializable]
    public class Team
    {
        /// <summary>
        /// The unique identifier of the team.
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// The name of the team, used for display and selection.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The members of the team (users).
        /// </summary>
        public List<TeamMember> Members { get; set; }
    }
}
