using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Gives possible reasons for an authentication fault.
	/// </summary>
	[Serializable]
	public enum AuthenticationProblemType
	{
		/// <summary>
		/// The encountered problem was the invalidity of the credentials given in the request.
		/// </summary>
		InvalidCredentials,
		/// <summary>
		/// The encountered problem was a restriction of the authentication request by the superuser.
		/// </summary>
		RestrictedAccess,
		/// <summary>
		/// The encountered problem was that the gateway server was not available for accepting the request.
		/// </summary>
		ServerOffline,
		/// <summary>
		/// The encountered problem was the existence of another session.
		/// </summary>
		ExistingSession,
	}

	/// <summary>
	/// Defines the format of an authentication fault.
	/// </summary>
	[Serializable]
	public class AuthenticationFault
	{
		/// <summary>
		/// Describes the type of authentication problem.
		/// </summary>
		public AuthenticationProblemType Problem { get; set; }
		/// <summary>
		/// The name of the user for whom the authentication request was made.
		/// </summary>
		public string UserName { get; set; }
		/// <summary>
		/// Message, describing the problem.
		/// </summary>
		public string Message { get; set; }

	}
}
