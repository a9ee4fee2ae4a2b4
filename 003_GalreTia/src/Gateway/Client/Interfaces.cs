using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// An object with an identity whose other fields can be refreshed from a newer copy.
    /// </summary>
    public interface IIdentifiable
    {
        Guid ID { get; }
        void UpdateFields(IIdentifiable updatesource);
    }

    /// <summary>
    /// The identity and version fields of the data of a library item.
    /// </summary>
    public interface IData
    {
        Guid ID { get; set; }
        int Version { get; set; }
        DateTime LastSaved { get; set; }
    }

    /// <summary>
    /// A library item as containers and views see it: identity, version history and locations.
    /// </summary>
    public interface IItem : INotifyPropertyChanged
    {
        Guid ID { get; }
        int Version { get; }
        DateTime LastSaved { get; }
        GalreTia.MVVM.UBSM.General.AliasedString Name { get; }
        ItemLocation Location { get; set; }
        ItemState State { get; set; }
        bool Edited { get; set; }
        bool ReadOnly { get; }
        DatabaseStatus DatabaseStatus { get; }
        ObservableCollection<VersionInformation> History { get; }
        bool ContainsLocation(ItemLocation loc);
        void Update(object source);
    }

    /// <summary>
    /// An overview item of a database library.
    /// </summary>
    public interface IOverviewItem : IItem
    {
        bool DataEdited { get; set; }
        void SyncWithItem(object itemdata);
    }

    /// <summary>
    /// A container of library items (see <see cref="MaterialDataContainer"/>).
    /// </summary>
    public interface IDataContainer
    {
        string Title { get; set; }
        void Load();
        void UpdateItem(object data);
        void UpdateItems(List<object> data);
        void Clear();
    }

    /// <summary>
    /// A library of database items (see <see cref="DatabaseLibrary{TOverview, TItem, TItemData}"/>).
    /// </summary>
    public interface IDatabaseLibrary
    {
        string Title { get; set; }
        void Reset();
        void RefreshAllDatabaseItems();
    }

    /// <summary>
    /// A saved state of an undo/redo engine.
    /// </summary>
    public interface IMemento<T>
    {
        T State { get; }
        MementoDescription DescriptionKey { get; }
    }

    /// <summary>
    /// Reads and writes the items of one kind in the database, the program and the project.
    /// </summary>
    public interface IDataProvider<TItem, TData>
    {
        List<TItem> GetDatabaseItems();
        TItem GetDatabaseItem(Guid ID);
        List<TData> GetProgramItemDatas();
        List<TData> GetProjectItemDatas();
        TData GetDatabaseItemData(Guid id);
        TData GetDatabaseItemData(Guid id, int version);
        TData GetDatabaseItemData(Guid id, out DatabaseResult result);
        IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id);
        TItem CreateItem(TData data, ItemLocation loc, ItemState itmstate);
        TData CreateNewData();
        void SaveItemDataInDatabase(TData itm);
        void SaveItemDataInProgram(TData itm);
        void SaveItemDataInProject(TData itm);
        void SaveItemDataInDatabase(List<TData> itm);
        void DeleteItemDataInDatabase(TData itm);
        void DeleteItemDataInProgram(TData itm);
        void DeleteItemDataInProject(TData itm);
    }
}
