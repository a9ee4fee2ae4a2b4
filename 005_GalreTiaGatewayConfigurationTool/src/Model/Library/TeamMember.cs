using System;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    /// <summary>
    /// A user's membership of a team, with change notification.
    /// </summary>
    public class TeamMember : NotifyObject<TeamMemberInfo>
    {
        public Guid UserID { get { return _data.UserID; } set { _data.UserID = value; OnPropertyChanged(nameof(UserID)); } }
        public TeamMemberRole Role { get { return _data.Role; } set { _data.Role = value; OnPropertyChanged(nameof(Role)); } }
    }
}
