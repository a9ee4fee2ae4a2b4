// Service reference of the Gateway server's admin service, in the form a service-reference
// generator gives it (synchronous operations): the data contracts, the service contract and its
// client.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef
{
    /// <summary>
    /// Enum values travel over the wire by member name, as DataContractSerializer writes them, so
    /// renaming a member breaks the exchange with the server while the numbers stay local.
    /// </summary>
    [DataContract(Name = "UserRole", Namespace = AdminService.DataNamespace)]
    public enum UserRole
    {
        [EnumMember] Administrator = 0,
        [EnumMember] Contributor = 1,
        [EnumMember] Subscriber = 2,
        [EnumMember] Banned = 3,
    }

    /// <summary>
    /// Ordered the other way from UserRole: here Administrator is 2 and Subscriber is 0, so never
    /// convert between the two enums by casting the number.
    /// </summary>
    [DataContract(Name = "TeamMemberRole", Namespace = AdminService.DataNamespace)]
    public enum TeamMemberRole
    {
        [EnumMember] Subscriber = 0,
        [EnumMember] Contributor = 1,
        [EnumMember] Administrator = 2,
    }

    [DataContract(Name = "DatabaseBackupType", Namespace = AdminService.DataNamespace)]
    public enum DatabaseBackupType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Manual = 1,
        [EnumMember] Automatic = 2,
        [EnumMember] Factory = 3,
    }

    [DataContract(Name = "Color", Namespace = AdminService.DataNamespace)]
    public partial class Color
    {
        /// <summary>
        /// The four channels of a colour, each a byte from 0 to 255, used for a user's Background.
        /// </summary>
        [DataMember] public byte Alpha { get; set; }
        [DataMember] public byte Red { get; set; }
        [DataMember] public byte Green { get; set; }
        [DataMember] public byte Blue { get; set; }
    }

    [DataContract(Name = "User", Namespace = AdminService.DataNamespace)]
    public partial class UserInfo
    {
        /// <summary>
        /// UserInfo is sent under the contract name "User". ID is the key that Model.IsNewUser
        /// compares and the key of the password map sent with SaveUsersAndTeams.
        /// </summary>
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Department { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public UserRole Role { get; set; }
        [DataMember] public Color Background { get; set; }
        /// <summary>
        /// Model hashes a user's new password with this salt before sending it, so only the hash of
        /// a new password goes to the server.
        /// </summary>
        [DataMember] public byte[] Salt { get; set; }
        [DataMember] public DateTime LastLogin { get; set; }
    }

    [DataContract(Name = "TeamMember", Namespace = AdminService.DataNamespace)]
    public partial class TeamMemberInfo
    {
        /// <summary>
        /// Refers to a UserInfo.ID in the same UsersAndTeamsInfo, so membership is kept by ID
        /// rather than by a copy of the user.
        /// </summary>
        [DataMember] public Guid UserID { get; set; }
        [DataMember] public TeamMemberRole Role { get; set; }
    }

    [DataContract(Name = "Team", Namespace = AdminService.DataNamespace)]
    public partial class TeamInfo
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public List<TeamMemberInfo> Members { get; set; }
    }

    [DataContract(Name = "UsersAndTeams", Namespace = AdminService.DataNamespace)]
    public partial class UsersAndTeamsInfo
    {
        [DataMember] public List<UserInfo> Users { get; set; }
        [DataMember] public List<TeamInfo> Teams { get; set; }
    }

    [DataContract(Name = "DatabaseBackup", Namespace = AdminService.DataNamespace)]
    public partial class DatabaseBackup
    {
        [DataMember] public AliasedString Name { get; set; }
        [DataMember] public AliasedString Description { get; set; }
        [DataMember] public DatabaseBackupType BackupType { get; set; }
        [DataMember] public bool RetainIndefinitely { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        /// <summary>
        /// A backup that is to go is kept in the list with this flag set, not removed from it, and
        /// the whole list is then sent back.
        /// </summary>
        [DataMember] public bool DeleteRequested { get; set; }
    }

    public static class AdminService
    {
        /// <summary>
        /// Must equal the namespace of the server's data contracts, or messages will not match
        /// them.
        /// </summary>
        public const string DataNamespace = "http://schemas.datacontract.org/2004/07/Gateway.Admin";
    }

    /// <summary>
    /// ConfigurationName is the contract name that endpoint configuration refers to. Every
    /// operation takes the token from the notification service's Login, which Model sets back to
    /// Guid.Empty after a failed sign-in.
    /// </summary>
    [ServiceContract(ConfigurationName = "AdminRef.IAdminService")]
    public interface IAdminService
    {
        [OperationContract]
        UsersAndTeamsInfo GetUsersAndTeams(Guid token);

        [OperationContract]
        bool PasswordNeeded(Guid token, string userName);

        /// <summary>
        /// Model fills passwords only for users with a non-empty new password, keyed by user ID,
        /// with each value the salted hash as a string.
        /// </summary>
        [OperationContract]
        void SaveUsersAndTeams(Guid token, UsersAndTeamsInfo usersAndTeams, Dictionary<Guid, string> passwords);

        [OperationContract]
        List<DatabaseBackup> GetRestorePoints(Guid token);

        /// <summary>
        /// Model does not use the answer; it reloads the whole list afterwards instead.
        /// </summary>
        [OperationContract]
        DatabaseBackup CreateRestorePoint(Guid token, DatabaseBackup backup);

        [OperationContract]
        void RestoreDatabase(Guid token, DatabaseBackup backup);

        [OperationContract]
        void SaveRestorePoints(Guid token, List<DatabaseBackup> backups);

        [OperationContract]
        void ResetFactoryDatabase(Guid token);
    }

    /// <summary>
    /// Joins the contract with IClientChannel, so a single channel object can be called and also
    /// opened, closed or aborted.
    /// </summary>
    public interface IAdminServiceChannel : IAdminService, IClientChannel
    {
    }

    public partial class AdminServiceClient : ClientBase<IAdminService>, IAdminService
    {
        /// <summary>
        /// The binding and address are passed in here rather than read from configuration.
        /// </summary>
        public AdminServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Each call forwards to Channel, the proxy that ClientBase creates. A faulted channel
        /// stays faulted, so after a communication error a new client is needed.
        /// </summary>
        public UsersAndTeamsInfo GetUsersAndTeams(Guid token) => Channel.GetUsersAndTeams(token);
        public bool PasswordNeeded(Guid token, string userName) => Channel.PasswordNeeded(token, userName);
        public void SaveUsersAndTeams(Guid token, UsersAndTeamsInfo usersAndTeams, Dictionary<Guid, string> passwords) => Channel.SaveUsersAndTeams(token, usersAndTeams, passwords);
        public List<DatabaseBackup> GetRestorePoints(Guid token) => Channel.GetRestorePoints(token);
        public DatabaseBackup CreateRestorePoint(Guid token, DatabaseBackup backup) => Channel.CreateRestorePoint(token, backup);
        public void RestoreDatabase(Guid token, DatabaseBackup backup) => Channel.RestoreDatabase(token, backup);
        public void SaveRestorePoints(Guid token, List<DatabaseBackup> backups) => Channel.SaveRestorePoints(token, backups);
        public void ResetFactoryDatabase(Guid token) => Channel.ResetFactoryDatabase(token);
    }
}
