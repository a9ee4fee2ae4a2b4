// Stand-in for DamienG.Security.Cryptography.Crc32, an outside CRC-32 HashAlgorithm that NuGet does
// not serve under this name. The Crc32.NET package computes the CRC-32; the digest is handed out
// most significant byte first, as a CRC-32 is written, which is the order the callers read.
namespace DamienG.Security.Cryptography
{
    public sealed class Crc32 : Force.Crc32.Crc32Algorithm
    {
        public Crc32() : base(true) { }
    }
}
