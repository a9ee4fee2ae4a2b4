using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// Describes the user's role in the team.
    /// </summary>
    [Serializable]
    public class TeamMember
    {
        /// <summary>
        /// The unique identifier of the user.
        /// </summary>
        public Guid UserID { get; set; }
        /// <summary>
        /// The role the user has in the team.
        /// </summary>
        public MemberRole Role { get; set; }
    }
}
