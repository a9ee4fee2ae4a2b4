/*
 * Runs the static constructors of eight types, among them Element and BoltGroup, in the listed
 * order, before EndPlate is first used, and then calls Initialize. A private nested static class
 * holds one static field whose type is TDLL_EndPlate.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.StdCtrls;
using GalreTia.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class EndPlate
    {
        static EndPlate()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BoltGroup).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Initialize is reached only after all eight listed types are initialized.
            Initialize();
        }

        public static void Initialize()
        {
            
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class EndPlateDll
        {
            private static TDLL_EndPlate TDLL_EndPlate;
            
        }
    }
}
