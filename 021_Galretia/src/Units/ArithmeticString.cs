/*
 * Triggers the class constructors of the Delphi System unit, AdvList and the VCL Graphics and
 * StrUtils units, then calls the empty wa. ArithmeticString itself has no fields or other methods.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

using Borland.Vcl.Units;

namespace GalreTia.Units {
    #region Class ArithmeticString
    public sealed class ArithmeticString {

        static ArithmeticString() {
            // Its own constructor is already running, so this call has no effect.
            RuntimeHelpers.RunClassConstructor(typeof(ArithmeticString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            GalreTia.Units.ArithmeticString.wa();
        }

        public static void wa() {
        }
    }
    #endregion
}
