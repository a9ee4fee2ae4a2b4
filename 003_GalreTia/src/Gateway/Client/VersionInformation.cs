/*
 * Holds one version snapshot of an item: its version number, time stamp and three hash values. All
 * five are set once by the constructor and have private setters, so a snapshot doesn't change
 * after it is built. Two snapshots are equal only when all five values match.
 */
using System;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Version information for a Client item.  Can be used to determine differences.
    /// </summary>
    public class VersionInformation : Notifier, IEquatable<VersionInformation>
    {
        public int Version { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public int HashCode { get; private set; }

        public int ContentHashCode { get; private set; }

        public int CriticalContentHashCode { get; private set; }

        public VersionInformation(int version, DateTime ts, int hash, int contenthash, int critcontenthash)
        {
            this.Version = version;
            this.TimeStamp = ts;
            this.HashCode = hash;
            this.ContentHashCode = contenthash;
            this.CriticalContentHashCode = critcontenthash;
        }

        public bool Equals(VersionInformation other)
        {
            // A null argument returns false before any field is read.
            return other != null && Version == other.Version && TimeStamp == other.TimeStamp && HashCode == other.HashCode && ContentHashCode == other.ContentHashCode && CriticalContentHashCode == other.CriticalContentHashCode;
        }
    }
}
