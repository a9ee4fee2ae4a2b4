using System;
using System.Collections.Generic;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    /// <summary>
    /// A team of the Gateway server with change notification; its members stay in step with the
    /// member list of the server's data.
    /// </summary>
    public class Team : NotifyObject<TeamInfo>
    {
        public Team()
        {
            Data = new TeamInfo { Members = new List<TeamMemberInfo>() };
        }

        public Guid ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged(nameof(ID)); } }
        public string Name { get { return _data.Name; } set { _data.Name = value; OnPropertyChanged(nameof(Name)); } }
        public ObservableNotifyCollection<TeamMember, TeamMemberInfo> Members { get; set; }
    }
}
