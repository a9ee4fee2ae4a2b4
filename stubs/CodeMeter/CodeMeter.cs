// Stand-in for the CodeMeter licence system's .NET API (namespace CodeMeter), which is not served.
// It stands in for a licence server, so it always refuses: no container is ever found.
namespace CodeMeter
{
    public enum CmAccessOption { Local, Lan, LocalLan }

    public enum CmGetInfoOption { EntryData }

    public class CmAccess
    {
        [System.Flags]
        public enum Option : uint { StationShare = 0x100 }
    }

    /// <summary>The filter of an access request: the container entry to look for.</summary>
    public class CmAccess2
    {
        public CmAccess.Option Ctrl { get; set; }
        public uint FirmCode { get; set; }
        public uint ProductCode { get; set; }
        public uint FeatureCode { get; set; }
        public ushort BoxMask { get; set; }
        public uint SerialNumber { get; set; }
    }

    /// <summary>A handle to an opened container entry; this stand-in never hands one out.</summary>
    public class HCMSysEntry { }

    public class CmEntryData
    {
        public uint Ctrl { get; set; }
        public uint DataLen { get; set; }
        public byte[] Data { get; set; }
    }

    public class Api
    {
        /// <summary>No container is ever found: the access is refused.</summary>
        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 filter)
        {
            return null;
        }

        /// <summary>No entry is open, so there is no information to give.</summary>
        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option)
        {
            return null;
        }
    }
}
