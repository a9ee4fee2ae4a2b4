/*
 * Keeps a static slot for the SIA timber parameters frame. Its static constructor sets up the same
 * units, in the same order, as the default timber parameters class.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Frm_TimberParametersSIA.Units {
    public sealed class Frm_TimberParametersSIA {
        /// <summary>
        /// Starts as null, and this class never assigns it, so any code that reads it must handle
        /// null.
        /// </summary>
        public static TFrameTimberParametersSIA FrameTimberParametersSIA;
        /// <summary>
        /// The list matches Frm_TimberParametersDefault entry for entry, so a change to one will
        /// likely need the same change in the other. Each type's static constructor runs at most
        /// once, whichever class reaches it first.
        /// </summary>
        static Frm_TimberParametersSIA() {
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
