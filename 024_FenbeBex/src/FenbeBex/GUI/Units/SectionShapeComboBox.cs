/*
 * Static holder whose class constructor initializes the Delphi System unit, several VCL units, the
 * Galretia DefinitionType and Section units and the FenbeBex CommonSection and SectionFilter units
 * in the listed order before calling InitializeUnit. Register then adds a single entry to a
 * palette page. Calling Register triggers that constructor first, so every listed unit is up
 * before RegisterComponents runs.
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
using Galretia.Units;
    public sealed class SectionShapeComboBox {
        static SectionShapeComboBox() {
            // This type's initializer is already running on this thread, so the runtime returns
            // immediately instead of re-entering it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SectionShapeComboBox).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.CommonSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionFilter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            // InitializeUnit is empty, so initialization of this unit consists only of the
            // dependency calls above.
            InitializeUnit();
        }
        /// <summary>
        /// Registers the combo box on the "FenbeBex Components" palette page.
        /// </summary>
        public static void Register() {
            // Same page name literal that LibraryCombobox uses, so both components land on one
            // palette page; changing it in one place splits them.
            string c = "FenbeBex Components";
            Borland.Delphi.__na21253d601aa31a4612b438b[] b = new Borland.Delphi.__na21253d601aa31a4612b438b[1];
            b[0] = TSectionShapeComboBox.el.mm;
            Borland.Vcl.Units.Classes.RegisterComponents(c, b);
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private Galretia.ESectionType[] ArrayOfSectionType;
            private TSectionShapeComboBox TSectionShapeComboBox;
        }
    }
}
