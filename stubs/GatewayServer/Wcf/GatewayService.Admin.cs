// Stand-in for the Gateway server (see GatewayService): its part that joins the WCF services'
// restore points, which copy the whole data folder, gateway.bin included.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GatewayServer
{
    public partial class GatewayService
    {
        /// <summary>
        /// Reads the data again after a restore point was put back; the registered clients stay.
        /// </summary>
        public void Reload()
        {
            lock (_lock)
            {
                if (!File.Exists(StoreFile))
                    return;
                Store restored;
                using (var f = File.OpenRead(StoreFile))
                    restored = (Store)new BinaryFormatter().Deserialize(f);
                _store.Users = restored.Users;
                _store.Passwords = restored.Passwords;
                _store.Teams = restored.Teams;
                _store.Items = restored.Items;
                _store.Sets = restored.Sets;
                _store.Packages = restored.Packages;
            }
        }
    }
}
