using System;

namespace GalreTia
{
    /// <summary>
    /// An item of the section and material database (sections, materials): its identity, version,
    /// names and flags, as its callers read them through the interface.
    /// </summary>
    public interface IDatabaseItem
    {
        Guid GetID();
        int GetVersion();
        void SetVersion(int value);
        string GetDefaultName();
        string GetName(string culture);
        bool GetIsReadOnly();
        bool GetIsVisible();
        Guid ID { get; set; }
        string DefaultName { get; set; }
        int Version { get; set; }
        bool Visible { get; set; }
        bool IsReadOnly { get; set; }
        object Clone();
    }

    /// <summary>The members that each kind of database item stores in its own way.</summary>
    public abstract partial class TDatabaseItem
    {
        protected internal abstract Guid GetID();
        protected internal abstract void SetID(Guid value);
        protected internal abstract int GetVersion();
        protected internal abstract void SetVersion(int value);
        protected internal abstract void SetDefaultName(string Value);
        protected internal abstract void SetName(string culture, string Value);
        protected internal abstract bool GetIsReadOnly();
        protected internal abstract void SetIsReadOnly(bool Value);
        protected internal abstract bool GetIsVisible();
        protected internal abstract void SetIsVisible(bool Value);

        Guid IDatabaseItem.GetID() => GetID();
        int IDatabaseItem.GetVersion() => GetVersion();
        void IDatabaseItem.SetVersion(int value) => SetVersion(value);
        bool IDatabaseItem.GetIsReadOnly() => GetIsReadOnly();
        bool IDatabaseItem.GetIsVisible() => GetIsVisible();
    }
}
