/*
 * Runs the static constructors of eight types, among them Element and Welds, in the listed order
 * the first time EndPlateStiffener is used, and then calls Initialize. The list matches
 * Stiffener's one for one. A private nested static class holds one static field whose type is
 * TDLL_EndPlateStiffener, visible only inside this class.
 */
using System.Runtime.CompilerServices;
using FenbeBex.Units;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Delphi.Windows;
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
    public sealed class EndPlateStiffener
    {
        static EndPlateStiffener()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Called last, so it runs with all eight listed types already initialized.
            Initialize();
        }

        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class EndPlateStiffenerDll
        {
            /// <summary>
            /// Private to the nested class, so only EndPlateStiffener's code can reach this field.
            /// </summary>
            private static TDLL_EndPlateStiffener TDLL_EndPlateStiffener;
            
        }
    }
}
