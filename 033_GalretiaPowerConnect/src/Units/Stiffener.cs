/*
 * Runs the static constructors of eight types, among them Element and Welds, in the listed order
 * the first time Stiffener is used, and then calls Initialize. The list is the same as
 * EndPlateStiffener's. A private nested static class holds one static field whose type is
 * TDLL_Stiffener.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Menus;
using Borland.Vcl.StdCtrls;
using Galretia.Units;
using GalreTia.PowerConnect;
using GalreTia.PowerConnect.Units;
using GalreTia.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class Stiffener
    {
        static Stiffener()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Called last, so all eight listed types are initialized before it runs.
            Initialize();
        }

        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class StiffenerDll
        {
            /// <summary>
            /// Private to the nested class, so only Stiffener's own code can reach it.
            /// </summary>
            private static TDLL_Stiffener TDLL_Stiffener;
            
        }
    }
}
