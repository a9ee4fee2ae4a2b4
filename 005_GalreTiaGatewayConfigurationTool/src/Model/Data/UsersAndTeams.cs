using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model.Data
{
    /// <summary>
    /// The users and teams the tool edits: the server's data, with the lists of users and teams
    /// kept in step with it. Its data is the state the undo engine stores.
    /// </summary>
    public class UsersAndTeams : NotifyObject<UsersAndTeamsInfo>
    {
        public UsersAndTeams()
        {
            Data = new UsersAndTeamsInfo { Users = new List<UserInfo>(), Teams = new List<TeamInfo>() };
        }

        public ObservableNotifyCollection<User, UserInfo> Users { get; set; }
        public ObservableNotifyCollection<Team, TeamInfo> Teams { get; set; }
    }
}

namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef
{
    /// <summary>
    /// Copies and comparisons of the whole state for undo and redo, by its data contract.
    /// </summary>
    public partial class UsersAndTeamsInfo : ICloneable, IEquatable<UsersAndTeamsInfo>
    {
        public object Clone()
        {
            return Data.Contract.Copy(this);
        }

        public bool Equals(UsersAndTeamsInfo other)
        {
            return other != null && Data.Contract.Same(this, other);
        }
    }
}

namespace GalreTia.Gateway.ConfigurationTool.Model.Data
{
    /// <summary>
    /// Copies and compares data contracts by their serialized form.
    /// </summary>
    public static class Contract
    {
        private static byte[] Write<T>(T item)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(stream, item);
                return stream.ToArray();
            }
        }

        public static T Copy<T>(T item)
        {
            using (var stream = new MemoryStream(Write(item)))
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        public static bool Same<T>(T a, T b)
        {
            return System.Convert.ToBase64String(Write(a)) == System.Convert.ToBase64String(Write(b));
        }
    }
}
