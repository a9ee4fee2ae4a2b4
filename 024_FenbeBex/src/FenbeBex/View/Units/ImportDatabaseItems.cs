/*
 * Shows the import-database-items form as a modal dialog with a view model attached, and reports
 * whether the user confirmed it. Each call creates its own form, resets its first tab, list
 * selection and done flag, shows it, and then destroys it. Two message ids are also defined for
 * status and import-ready notices, and the static constructor sets up the units the form relies
 * on.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace FenbeBex.View.Units {
    public sealed class ImportDatabaseItems {
        public static TImportDatabaseItems ImportDatabaseItemsForm;
        /// <summary>
        /// Returns true only when the modal result equals 1, which is mrOK, and any other way of
        /// closing gives false. Exceptions still reach the caller once the form has been destroyed.
        /// </summary>
        public static bool ShowImportDatabaseItems(FenbeBex.ViewModel.IImportDatabaseItems viewModel, System.ComponentModel.Component AOwner) {
            bool functionReturnValue = false;
            TImportDatabaseItems ImportDatabaseItems = new TImportDatabaseItems(AOwner);
            try {
                // The view model is assigned before ShowModal, so the form has it from the moment
                // it is shown.
                ImportDatabaseItems.viewModel = viewModel;
                // The first tab, the first list entry and a cleared done flag are set on every
                // call, so each showing starts from the same state.
                ImportDatabaseItems.PageControl1.ActivePage = ImportDatabaseItems.TabSheet1;
                ImportDatabaseItems.CheckListBox1.ItemIndex = 0;
                ImportDatabaseItems.done = false;
                if (ImportDatabaseItems.ShowModal() == 1) /* mrOK */ {
                    functionReturnValue = true;
                }
            } finally {
                // Destroy sits in finally, so the form is freed on every path, including when
                // ShowModal throws.
                ImportDatabaseItems.Destroy();
            }
            return functionReturnValue;
        }
        /// <summary>
        /// With WM_USER at 0x0400, these ids are 1032 and 1033. They sit next to CommonLibrary's
        /// WM_USER + 11, so new ids must use another offset.
        /// </summary>
        public const ushort BM_STATUSUPDATE = (ushort)(Borland.Vcl.Units.Messages.WM_USER + 8);
        public const ushort BM_IMPORTREADY = (ushort)(Borland.Vcl.Units.Messages.WM_USER + 9);
        /// <summary>
        /// Runs each listed unit's static constructor once, in order. This includes the
        /// CheckTreeView and conflict-resolution units that the form uses.
        /// </summary>
        static ImportDatabaseItems() {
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
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.ImportDatabaseItems).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.CheckTreeView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Frm_ConflictResolution.Units.Frm_ConflictResolution).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
        }
    }
}
