// Stand-in for the Gateway server (see GatewayService): its part that gives the WCF services'
// AdminStore the users, teams and passwords it keeps for the clients, and reads its data again
// when a restore point (a copy of the whole data folder, gateway.bin included) was put back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GalreTia.Gateway.Contracts.Remoting;

namespace GatewayServer
{
    public partial class GatewayService
    {
        /// <summary>
        /// Runs a read, or with <paramref name="save"/> a change, on the users, teams and
        /// passwords; a change is saved and told to the clients.
        /// </summary>
        public T Data<T>(bool save, Func<List<User>, List<Team>, Dictionary<string, string>, T> use)
        {
            lock (_lock)
            {
                T result = use(_store.Users, _store.Teams, _store.Passwords);
                if (save)
                {
                    Save();
                    Notify(Guid.Empty, MessageHeader.NotifyUserChanged, null);
                }
                return result;
            }
        }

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
                Notify(Guid.Empty, MessageHeader.NotifyUserChanged, null);
            }
        }
    }
}
