/*
 * Runs the static constructors of nine types, among them Section, Element and Welds, in the listed
 * order before Haunch is first used, and then calls Initialize. The list is Stiffener's with
 * Section added. A private nested static class holds one static field whose type is TDLL_Haunch,
 * visible only inside Haunch.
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
    public sealed class Haunch
    {
        static Haunch()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Initialize runs only once all nine listed types are initialized.
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class HaunchDll
        {
            /// <summary>
            /// Private to the nested class, so only Haunch's own code can reach it.
            /// </summary>
            private static TDLL_Haunch TDLL_Haunch;
            
        }
    }
}
