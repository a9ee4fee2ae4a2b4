/*
 * Serializable enumeration of the three roles a member can hold.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    using System;

    [Serializable]
    public enum MemberRole
    {
        Administrator,
        Contributor,
        Subscriber
    }
}
