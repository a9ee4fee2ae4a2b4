/*
 * Runs the class constructors of the Delphi System unit and the VCL Classes and Contnrs units,
 * then calls the empty vy; AdvList holds no data.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;


using Borland.Vcl.Units;

namespace Galretia.Units {
    #region Class AdvList
    public sealed class AdvList {

        static AdvList() {
            // The runtime is already running this class constructor on this thread, so this call
            // returns without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            Galretia.Units.AdvList.vy();
        }

        public static void vy() {
        }
    }
    #endregion
}
