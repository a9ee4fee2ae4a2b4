// Service reference of the Gateway server's notification service, in the form a service-reference
// generator gives it (synchronous operations): the data contracts, the service contract and its
// client.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalreTia.Gateway.ConfigurationTool.Model.NotificationRef
{
    [DataContract(Name = "AuthenticationProblemType", Namespace = NotificationService.DataNamespace)]
    public enum AuthenticationProblemType
    {
        [EnumMember] UserUnknown = 0,
        [EnumMember] UserBanned = 1,
        [EnumMember] UserUnauthorized = 2,
        [EnumMember] InvalidToken = 3,
    }

    [DataContract(Name = "AuthenticationFault", Namespace = NotificationService.DataNamespace)]
    public partial class AuthenticationFault
    {
        [DataMember] public AuthenticationProblemType Problem { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Message { get; set; }
    }

    public static class NotificationService
    {
        public const string DataNamespace = "http://schemas.datacontract.org/2004/07/Gateway.Notification";
    }

    [ServiceContract(ConfigurationName = "NotificationRef.INotificationService")]
    public interface INotificationService
    {
        /// <summary>
        /// Signs a user in and gives the session token the other services take.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationFault))]
        Guid Login(string userName, string password);

        [OperationContract]
        void Logout(Guid token);
    }

    public interface INotificationServiceChannel : INotificationService, IClientChannel
    {
    }

    public partial class NotificationServiceClient : ClientBase<INotificationService>, INotificationService
    {
        public NotificationServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public Guid Login(string userName, string password) => Channel.Login(userName, password);
        public void Logout(Guid token) => Channel.Logout(token);
    }
}
