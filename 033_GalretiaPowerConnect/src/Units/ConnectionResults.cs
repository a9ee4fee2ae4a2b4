/*
 * Runs the static constructors of ten types first, including the VCL Graphics, Types and XmlIntf
 * units and TypeToDraw, in the listed order, the first time ConnectionResults is used. It then
 * calls Initialize. A private nested static class holds two static fields, one of type
 * NormalForcesOnConnectionWithHollowSections and one of type TDLL_ConnectionResults, both
 * reachable only from ConnectionResults.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Dialogs;
using Galretia.Units;
using GalreTia.PowerConnect;
using GalreTia.PowerConnect.Units;
using GalreTia.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class ConnectionResults
    {
        static ConnectionResults()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.TypeToDraw).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // By this point every listed dependency has finished its own static setup, unless it
            // is already part of an initialization in progress on this thread.
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class ConnectionResultsDll
        {
            /// <summary>
            /// The nested class is private, so only ConnectionResults can read or write this field
            /// and the one below it.
            /// </summary>
            private static NormalForcesOnConnectionWithHollowSections NormalForcesOnConnectionWithHollowSections;
            
            private static TDLL_ConnectionResults TDLL_ConnectionResults;
            
        }
    }
}
