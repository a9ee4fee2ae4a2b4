/*
 * Makes sure the Delphi and VCL units it depends on, plus AdvList, have run their class
 * constructors, and offers Register to add one component class to the designer palette. The static
 * constructor triggers each unit in the listed order and ends by calling the empty vz. Any first
 * use of AdvStringGrid, including a call to Register, therefore initializes all of those units
 * first.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

using Borland.Vcl.Units;

namespace Galretia.Units {
    #region Class AdvStringGrid
    public sealed class AdvStringGrid {

        static AdvStringGrid() {
            // This constructor is the one already running, so this call returns at once.
            RuntimeHelpers.RunClassConstructor(typeof(AdvStringGrid).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Mask).TypeHandle);
            Galretia.Units.AdvStringGrid.vz();
        }

        public static void Register() {
            string b = "Samples";
            // The array has one element, so exactly one component class is registered: the value
            // held in TAdvStringGrid.cz.pk.
            Borland.Delphi.__na21253d601aa31a4612b438b[] a = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
            a[0] = TAdvStringGrid.cz.pk;
            // RegisterComponents puts every class in a on the palette page named by b, here
            // Samples.
            Borland.Vcl.Units.Classes.RegisterComponents(b, a);
        }

        public static void vz() {
        }
    }
    #endregion
}
