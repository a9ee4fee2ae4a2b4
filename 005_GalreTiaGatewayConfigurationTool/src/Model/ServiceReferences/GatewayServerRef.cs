// Service reference of the Gateway server's gateway service, in the form a service-reference
// generator gives it (synchronous operations): the data contracts, the service contract and its
// client.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef
{
    [DataContract(Name = "RequestErrorType", Namespace = GatewayService.DataNamespace)]
    public enum RequestErrorType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] UnknownMailAddress = 1,
        [EnumMember] UnknownProduct = 2,
        [EnumMember] InvalidExtensionCode = 3,
        [EnumMember] InvalidLicenseCode = 4,
        [EnumMember] ProductInactive = 5,
    }

    [DataContract(Name = "RequestFault", Namespace = GatewayService.DataNamespace)]
    public partial class RequestFault
    {
        [DataMember] public RequestErrorType ErrorType { get; set; }
        [DataMember] public string Description { get; set; }
    }

    public static class GatewayService
    {
        public const string DataNamespace = "http://schemas.datacontract.org/2004/07/Gateway.Server";
    }

    [ServiceContract(ConfigurationName = "GatewayServerRef.IGatewayService")]
    public interface IGatewayService
    {
        /// <summary>
        /// Answers while the server runs; the tool reads the running state from it.
        /// </summary>
        [OperationContract]
        bool Ping();

        [OperationContract]
        List<string> GetAllUserNames();

        [OperationContract]
        string GetSqlInstanceName();

        /// <summary>
        /// Sends a new password to the user with this mail address.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RequestFault))]
        void ResetPassword(string email);

        /// <summary>
        /// Stops a server that runs as a console program.
        /// </summary>
        [OperationContract]
        void Shutdown();
    }

    public interface IGatewayServiceChannel : IGatewayService, IClientChannel
    {
    }

    public partial class GatewayServiceClient : ClientBase<IGatewayService>, IGatewayService
    {
        public GatewayServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public bool Ping() => Channel.Ping();
        public List<string> GetAllUserNames() => Channel.GetAllUserNames();
        public string GetSqlInstanceName() => Channel.GetSqlInstanceName();
        public void ResetPassword(string email) => Channel.ResetPassword(email);
        public void Shutdown() => Channel.Shutdown();
    }
}
