/*
 * Keeps a static slot for the default timber parameters frame. Its static constructor sets up the
 * shared timber parameters unit and the material, language and View Common units before this class
 * is used.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Frm_TimberParametersDefault.Units {
    public sealed class Frm_TimberParametersDefault {
        /// <summary>
        /// Starts as null, and nothing in this class assigns it, so readers must allow for null.
        /// </summary>
        public static TFrameTimberParametersDefault FrameTimberParametersDefault;
        /// <summary>
        /// The timber parameters base unit runs before Language and the controls units, so its
        /// static setup is done before theirs. Types that are already set up are skipped.
        /// </summary>
        static Frm_TimberParametersDefault() {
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
            RuntimeHelpers.RunClassConstructor(typeof(Frm_TimberParameters.Units.Frm_TimberParameters).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.View.Units.Common).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdvancedParameters.Units.AdvancedParameters).TypeHandle);
        }
    }
}
