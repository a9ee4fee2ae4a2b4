/*
 * Serializable categories for why a request failed, ranging from argument errors to license and
 * user limits.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    using System;

    [Serializable]
    public enum RequestErrorType
    {
        Other,
        OutOfRange,
        Argument,
        NoLicense,
        MaxNumberOfUsersReached,
        DuplicatedUserName
    }
}
