/*
 * Serves as the remotely exposed factory. Each instance sets the localisation culture to en-US
 * when it is constructed, and CreateDiamonds builds a named model bound to a database in a
 * directory the caller chooses.
 */
using System;
using System.Reflection.Emit;

using GalreTia.Remoting;

using ObvaNia.Database;

using QuanoNia;
using DiamondsCalculations;

namespace EvnoZo
{
    public class GalreTiaFactory : MarshalByRefObject, IGalreTiaFactory
    {
        
        /// <summary>
        /// Returning null gives the remoted object no lease, so it is not collected while the
        /// server process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public GalreTiaFactory()
        {
            SetCulture("en-US");
        }

        public IDiamondsModel CreateDiamonds(String name, String databasedirectory)
        {
            Console.WriteLine("> Creating Diamonds model - " + name);
            Console.WriteLine("> Output directory: " + databasedirectory);
            DiamondsModel model = new DiamondsModel();
            model.Name = name;
            // For name "A" the database is named "DB_A" and placed in the given directory.
            model.Database = new ObvaNia.Database.Database("DB_" + name, databasedirectory);
            return model;
        }

        public IPowerConnectModel CreatePowerConnect()
        {
            throw new NotSupportedException();
        }

        public void SetCulture(String culture)
        {
            Declarations4.Localisation.Culture = culture;
            Declarations4.Localisation.SetCulture();
        }
    }
}
