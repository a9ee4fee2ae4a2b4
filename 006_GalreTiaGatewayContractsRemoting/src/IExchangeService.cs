using System;
using GalreTia.Remoting;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// An interface defining a service which interfaces a server component responsible for
    /// the storage and relaying of files between the plugins of this framework.
    /// </summary>
    public interface IExchangeService
    {
        #region ExchangeServer related
        /// <summary>
        /// Uploads a file to the exchange server.
        /// </summary>
        /// <param name="msg"></param>
        void Upload(Message msg, Byte[] file);
        
        /// <summary>
        /// Downloads a file from the server.
        /// </summary>
        Byte[] Download(Guid packageID);
        /// <summary>
        /// Removes the file from the exchange database.
        /// </summary>
        /// <param name="packageID">The packageID.</param>
        void Remove(Guid packageID);
        /// <summary>
        /// Claims ownership of a transfer.
        /// </summary>
        void Claim(Guid transferid);
        #endregion
    }
}
