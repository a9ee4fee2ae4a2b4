/*
 * Ensures that the units behind the stainless steel parameters screen are set up before this class
 * is used. These include material, definition type, thermal properties, the function editor
 * dialog, database items and the shared View Common unit. It has no members of its own beyond the
 * static constructor.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Frm_StainlessSteelParameters.Units {
    public sealed class Frm_StainlessSteelParameters {
        /// <summary>
        /// The order of the list is the order in which the static constructors run. A type that has
        /// already been set up by another unit's chain is skipped. If a listed static constructor
        /// throws, RunClassConstructor raises a TypeInitializationException, and this class's own
        /// setup fails with it.
        /// </summary>
        static Frm_StainlessSteelParameters() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdvancedParameters.Units.AdvancedParameters).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ThermalProperties).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ScreenOp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.View.Units.Common).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dlg_FunctionEditor.Units.Dlg_FunctionEditor).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
        }
    }
}
