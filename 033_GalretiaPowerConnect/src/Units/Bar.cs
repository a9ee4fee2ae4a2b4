/*
 * Forces a fixed list of other types' static constructors to run, in the listed order, the first
 * time Bar is used, and then calls Initialize. RuntimeHelpers.RunClassConstructor runs each type's
 * static constructor at most once per application domain, so later uses of Bar or of those types
 * repeat no work. Any static state those types set up is ready before Initialize runs and before
 * any Bar member is reached. A private nested static class holds one static field whose type is
 * TDLL_Bar.
 */
using System.Runtime.CompilerServices;
using Galretia.Units;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Graphics;
using GalreTia.Units;
using GalreTia.PowerConnect;
using GalreTia.PowerConnect.Units;

namespace Galretia.PowerConnect.Units
{
    public sealed class Bar
    {
        /// <summary>
        /// The runtime calls this constructor once, before Bar's first use, so the dependency list
        /// below decides what is already set up when Bar's code runs.
        /// </summary>
        static Bar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.TypeToDraw).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.CircularPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Element).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.SectionTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Welds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.NativeXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.UBSMConverter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Tee).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Plate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FlangeStiffener).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BasePlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BasePlateStiffener).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Cramp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ColumnBase).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FlexibleEndPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FinPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FlangeBoltedPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WebBoltedPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AngleCleat).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WebPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(EndPlateStiffener).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(EndPlate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Haunch).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Stiffener).TypeHandle);
            // Node's static constructor also runs Bar's. If Bar is touched first, the inner
            // request for Bar returns at once because the runtime does not re-enter a static
            // constructor already running on the same thread, so Node finishes before Bar does.
            RuntimeHelpers.RunClassConstructor(typeof(Node).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            // Initialize is called last, after every listed type is initialized, so anything it
            // does can rely on their static state.
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// A static variables class containing non-dynamic class state information for the
        /// respective type.
        ///  </summary>
        private static class BarDll
        {
            /// <summary>
            /// The nested class is private, so only Bar's own code can reach this field.
            /// </summary>
            private static TDLL_Bar TDLL_Bar;
            
        }
    }
}
