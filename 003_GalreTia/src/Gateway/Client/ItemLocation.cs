using System;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Where a library item is kept, as bit flags: the gateway database (shared by the team), the
    /// program's own store, the project file, and the current edit states. The other names are the
    /// spellings the callers use for the same places.
    /// </summary>
    [Flags]
    public enum ItemLocation
    {
        Unused = 0,
        None = Unused,
        Nowhere = Unused,
        Database = 1,
        InDataBase = Database,
        Team = Database,
        Program = 2,
        InProgram = Program,
        Memory = Program,
        Global = Program,
        Project = 4,
        File = Project,
        InFile = Project,
        Attachment = Project,
        CurrentSaved = 8,
        CurrentUnsaved = 16
    }

    /// <summary>
    /// The life state of a library item in a container.
    /// </summary>
    public enum ItemState
    {
        New,
        Existing,
        Deleted
    }
}
