/*
 * Runs the static constructors of twenty-six types, VCL units and many of this program's own
 * types, in the listed order before Node is first used, and then calls Initialize. Node sits in an
 * initialization cycle: Connection's static constructor runs Bar's, Bar's runs Node's, and Node's
 * here runs both Connection's and Bar's. Whichever of these types is touched first finishes last,
 * because the runtime does not re-enter a static constructor already running on the same thread. A
 * private nested static class holds one static field whose type is TDLL_Node.
 */
using System;
using System.Runtime.CompilerServices;
using Galretia.Units;
using FenbeBex.Units;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Graphics;
using Borland.Vcl.Dialogs;
using GalreTia.Units;
using GalreTia.PowerConnect;
using GalreTia.PowerConnect.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class Node
    {
        static Node()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.TypeToDraw).TypeHandle);
            // If Node's initialization was started from Connection's or Bar's static constructor,
            // this call returns at once without Connection having finished. Otherwise it brings in
            // Connection, ConnectionResults and Bar before the later lines ask for them.
            RuntimeHelpers.RunClassConstructor(typeof(Connection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.Info).TypeHandle);
            // Bar's static constructor lists Node. When Node is initialized first, Bar's
            // constructor runs here, and its own request for Node returns immediately.
            RuntimeHelpers.RunClassConstructor(typeof(Bar).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ConnectionResults).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            // Initialize runs after all twenty-six requests have returned, though types caught in
            // the cycle above may still be mid-initialization.
            Initialize();
        }

        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class NodeDll
        {
            /// <summary>
            /// Private to the nested class, so only Node's own code can reach this field.
            /// </summary>
            private static TDLL_Node TDLL_Node;
            
        }
    }
}
