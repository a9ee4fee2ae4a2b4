/*
 * Static holder for a unit: its class constructor forces a fixed list of VCL units and the
 * FilterPanel and LibrarySelection view-model units to initialize, then calls InitializeUnit, and
 * Register adds one entry to the FenbeBex Components palette page. Register is a static member of
 * a class with an explicit static constructor, so calling it first runs that constructor, and the
 * Classes unit is initialized before RegisterComponents is used.
 */
namespace FenbeBex.GUI.Units {
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.Units;
using FenbeBex.ViewModel.Units;
    public sealed class LibraryCombobox {
        static LibraryCombobox() {
            // Asking for this type's own class constructor while it is already running on this
            // thread returns at once, so this line does not cause re-entry.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibraryCombobox).TypeHandle);
            // Each call runs that unit's static initializer if it has not run yet and does nothing
            // otherwise, so this list fixes the order in which not-yet-initialized units come up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.FilterPanel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // Runs last, after every listed unit is initialized; it is empty, so this unit adds no
            // state of its own.
            InitializeUnit();
        }
        /// <summary>
        /// Registers the library combo box on the same palette page as the other FenbeBex
        /// components.
        /// </summary>
        public static void Register() {
            string c = "FenbeBex Components";
            // RegisterComponents takes an array, so even a single entry goes through a one-element
            // array.
            Borland.Delphi.__na21253d601aa31a4612b438b[] b = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
            b[0] = TLibraryCombobox.en.mo;
            Borland.Vcl.Units.Classes.RegisterComponents(c, b);
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private TExtComboBox TExtComboBox;
            private TLibraryCombobox TLibraryCombobox;
        }
    }
}
