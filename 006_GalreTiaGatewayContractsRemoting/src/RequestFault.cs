using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Describes a request error type.
	/// </summary>
	[Serializable]
	public enum RequestErrorType
	{
		/// <summary>
		/// The cause of the request error is unknown.
		/// </summary>
		Unknown,
		/// <summary>
		/// The size of the file being transmitted exceeded the maximum allowed size configured in the gateway server.
		/// </summary>
		FileTooBig,
	}

	/// <summary>
	/// Describes the format of a request fault message.
	/// </summary>
	[Serializable]
	public class RequestFault
	{
		/// <summary>
		/// Gets or sets the type of the request error that occurred.
		/// </summary>
		public RequestErrorType ErrorType { get; set; }

		/// <summary>
		/// Gets or sets the description of the request error.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the message containing the cause of the fault.
		/// </summary>
		public string Message { get; set; }

	}
}
