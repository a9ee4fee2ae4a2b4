/*
 * Plain holder for one download's source user, transfer and export plugin IDs.
 */
namespace GalreTia.Gateway.Client
{
    public class DownloadRequest
    {
        public System.Guid SourceUserID { get; set; }
        public System.Guid TransferID { get; set; }
        public System.Guid ExportPlugin { get; set; }
    }
}
