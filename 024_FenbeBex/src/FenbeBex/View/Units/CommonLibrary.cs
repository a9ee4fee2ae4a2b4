/*
 * Holds shared constants and defaults for the library view. These are a private window message id,
 * a two-dash string and a default TLibraryFormParameters value with language 0 and an empty Guid.
 * The static constructor makes sure a long chain of units is set up before any of these members is
 * used. That chain includes library units and the View and ViewModel units, among them a ViewModel
 * class that is also named CommonLibrary.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace FenbeBex.View.Units {
    public sealed class CommonLibrary {
        /// <summary>
        /// WM_USER is 0x0400 in Windows, so this id is 0x0400 + 11 = 1035, which fits in a ushort.
        /// ImportDatabaseItems uses WM_USER + 8 and + 9, so any new id should avoid the offsets
        /// already taken.
        /// </summary>
        public const ushort WM_ITEMSELECTED = (ushort)(Borland.Vcl.Units.Messages.WM_USER + 11);
        /// <summary>
        /// Internal and read-only, so it is visible only inside this assembly and cannot be
        /// reassigned.
        /// </summary>
        internal static readonly System.String EMPTY = "--";
        /// <summary>
        /// This field is not readonly, so code in this assembly can replace the default. Like
        /// EMPTY, it is set by a field initializer, which C# runs before the body of the static
        /// constructor below.
        /// </summary>
        internal static TLibraryFormParameters DEFAULTSETTINGS = new TLibraryFormParameters { language = 0, initialID = System.Guid.Empty };
        /// <summary>
        /// This runs after the field initializers above, so those initializers cannot rely on the
        /// units listed here. Listing ExtDialogBoxForm and ImportDatabaseItems also triggers their
        /// own chains. A type that has already been set up is skipped, so overlaps between the
        /// chains are harmless.
        /// </summary>
        static CommonLibrary() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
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
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Frm_ThermalProperties.Units.Frm_ThermalProperties).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.AppEvnts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.CommonLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.ItemPanel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.FilterPanel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.FilteredList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UpdateLib.Units.UpdateLib).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ScreenOp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImportLibrary.Units.ImportLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtDialogBoxForm.Units.ExtDialogBoxForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.View.Units.ImportDatabaseItems).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.LibrarySelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
        }
    }
}
