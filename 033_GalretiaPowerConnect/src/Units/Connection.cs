/*
 * Runs the static constructors of ten other types in the listed order the first time Connection is
 * used, and then calls Initialize. Each type is initialized at most once, so repeated uses cost
 * nothing more. A private nested static class holds one static field whose type is
 * TDLL_Connection.
 */
using System.Runtime.CompilerServices;
using Galretia.Units;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Menus;
using GalreTia.PowerConnect.Units;
using GalreTia.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class Connection
    {
        static Connection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ConnectionResults).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            // Bar's static constructor runs Node's, and Node's asks for Connection's again. That
            // inner request returns at once while this constructor is still running on the same
            // thread.
            RuntimeHelpers.RunClassConstructor(typeof(Bar).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Initialize runs only after all ten listed types are initialized.
            Initialize();
        }

        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class ConnectionDll
        {
            private static TDLL_Connection TDLL_Connection;
            
        }
    }
}
