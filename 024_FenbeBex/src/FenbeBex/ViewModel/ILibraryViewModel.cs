/*
 * Declares the editing contract a library view model adds on top of selection. It covers adding,
 * copying and deleting items, saving and undo/redo per item or for all, per-culture aliases,
 * storage flags for database, program and file, default items, and import and export. Members that
 * act on one item receive it as an untyped object.
 */
using System;
using System.Collections;
using Borland.Delphi;
using ViewModelCommon;
using System.Globalization;

namespace FenbeBex.ViewModel
{

    /// <summary>
    /// The unit name recorded here is CommonLibrary, not the file's name.
    /// </summary>
    [TUnitName("FenbeBex.ViewModel.CommonLibrary")]
    public interface ILibraryViewModel : ILibrarySelectionViewModel
    {
        void Add();

        void Copy(object value);


        void Delete(object value);

        bool CanDelete(object value);

        void Save(object value);

        void Undo(object value);

        void Redo(object value);

        void UndoAll();

        void SaveAll();

        void SaveSettings();

        bool CanSaveAll();

        string GetDefaultName(object value);

        /// <summary>
        /// Setters take the new value first and the target item last, the reverse of the matching
        /// getters.
        /// </summary>
        void SetDefaultName(string value, object obj);

        string GetAlias(object obj, CultureInfo culture);

        void SetAlias(string value, CultureInfo culture, object obj);
        bool HasAlias(object value, CultureInfo culture);
        /// <summary>
        /// Here the culture comes before the item, unlike in HasAlias.
        /// </summary>
        void RemoveAlias(CultureInfo culture, object value);
        void ClearEmptyAlias(object value);

        bool GetInDatabase(object value);

        void SetInDatabase(bool value, object obj);

        bool CanSetInDatabase();

        bool GetInProgram(object value);

        void SetInProgram(bool value, object obj);

        bool GetInFile(object value);

        int GetItemVersion(object value);

        bool GetIsReadOnly(object value);


        bool GetIsDefault(object value);

        object GetDefault(object value);

        void SetDefault(object value);

        Guid GetFirst(object value);

        bool HasDefaults();

        string GetButtonHint(EButtonAction value);

        IImportDatabaseItems GetImportViewModel();

        void ExportLibrary(string path);

        ArrayList GetLibraryFilterSet();

        /// <summary>Whether an item changed since the flag was last cleared (GetItemHasChanged / SetItemHasChanged).</summary>
        bool ItemHasChanged { get; set; }
    }


}
