namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// When a data container fetches the data of its database items: all at loading (Complete),
    /// at loading as well (AutoLoad), or only when an item is opened (OnRequest).
    /// </summary>
    public enum DataContainerItemOptions
    {
        Complete,
        AutoLoad,
        OnRequest
    }

    /// <summary>
    /// When a database library fetches the data of its database items.
    /// </summary>
    public enum DatabaseItemOptions
    {
        Complete,
        OnRequest
    }

    /// <summary>
    /// The outcome of a database lookup.
    /// </summary>
    public enum DatabaseResult
    {
        Success,
        NotFound,
        UpdateInProgress,
        NoDatabase
    }

    /// <summary>
    /// Groups the errors of an edit model, so that ClearErrors drops one group at once.
    /// </summary>
    public enum ErrorGroup
    {
        Save,
        Load
    }

    /// <summary>
    /// The kind of a conflict found while merging an item into a container.
    /// </summary>
    public enum ConflictType
    {
        ContentClash,
        DifferentHistory,
        PossibleDuplicate,
        IDExists,
        VersionExists,
        UIDFound,
        GroupFound,
        NamedDifferently
    }

    /// <summary>
    /// How a container conflict is settled.
    /// </summary>
    public enum ConflictSolution
    {
        AddAsNew,
        ChangeToExisting,
        UpdateExisting,
        UseExisting,
        UseImport,
        UseBoth,
        UseLocalItem,
        UseProposedItem,
        SetUpdate
    }

    /// <summary>
    /// A conflict between an item and the items of a container; the containers' own conflict
    /// classes derive from it.
    /// </summary>
    public abstract class ItemConflict : Notifier
    {
        public ConflictType Description { get; protected set; }
    }
}
