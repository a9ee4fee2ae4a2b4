/*
 * Overview items show a library definition that they reach only through the dynamic Definition
 * property, so the base class reads ID, Version, LastChanged, Status, ReadOnly and Name by member
 * name at run time and falls back to defaults while no definition is set. The generic subclass
 * keeps a data wrapper whose Definition member is that definition; setting Data refreshes Name and
 * raises change notifications for ID, Version, Name and Data. Update takes either another overview
 * (its definition and history) or a client item's Data, and both paths go through SyncWithItem,
 * which stores a Clone() of the definition in a new wrapper rather than the source's own wrapper.
 */
using System;
using GalreTia.Gateway.Client.Data;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The overview of a library item: what lists show of it (identity, name, version history,
    /// status) and where it is kept. Location, state and the edited flags raise PropertyChanged.
    /// </summary>
    public abstract class OverviewItemBase : Notifier, IOverviewItem
    {
        private ItemLocation _location;
        private ItemState _state;
        private bool _edited;
        private bool _dataEdited;

        protected OverviewItemBase()
        {
            // Name is created once and never replaced; OnDefinitionChanged only swaps its Data, so
            // anything bound to Name keeps the same object across definition changes.
            Name = new GalreTia.MVVM.UBSM.General.AliasedString();
            // History is likewise kept for the object's lifetime; Update clears and refills it in
            // place.
            History = new ObservableCollection<VersionInformation>();
        }

        /// <summary>
        /// The UBSM definition shown; its public fields are read by name.
        /// </summary>
        protected abstract dynamic Definition { get; }

        /// <summary>
        /// Each read is dispatched at run time, so a definition lacking a member of this name fails
        /// when the property is read, not when the code is built.
        /// </summary>
        public Guid ID { get { return Definition == null ? Guid.Empty : Definition.ID; } }
        public int Version { get { return Definition == null ? 0 : Definition.Version; } }
        public DateTime LastSaved { get { return Definition == null ? default(DateTime) : Definition.LastChanged; } }
        public DatabaseStatus DatabaseStatus { get { return Definition == null ? default(DatabaseStatus) : Definition.Status; } }
        /// <summary>
        /// False while no definition is set, so an empty overview counts as editable.
        /// </summary>
        public bool ReadOnly { get { return Definition != null && Definition.ReadOnly; } }
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
        public ObservableCollection<VersionInformation> History { get; private set; }

        public ItemLocation Location
        {
            get { return _location; }
            // Raises PropertyChanged on every set, even when the value does not change; the other
            // flag setters below do the same.
            set { _location = value; OnPropertyChanged("Location"); }
        }

        public ItemState State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged("State"); }
        }

        public bool Edited
        {
            get { return _edited; }
            set { _edited = value; OnPropertyChanged("Edited"); }
        }

        public bool DataEdited
        {
            get { return _dataEdited; }
            set { _dataEdited = value; OnPropertyChanged("DataEdited"); }
        }

        public bool ContainsLocation(ItemLocation loc)
        {
            // Every flag in loc must be set. Location = Database|Project (1|4 = 5):
            // ContainsLocation(Project) gives 5 & 4 = 4, true; ContainsLocation(Database|Program)
            // gives 5 & 3 = 1, not 3, false. Passing Unused (0) is always true.
            return (Location & loc) == loc;
        }

        /// <summary>
        /// Takes the definition of an item's data (an object with a Definition).
        /// </summary>
        public abstract void SyncWithItem(object itemdata);

        /// <summary>
        /// Takes over a newer overview (its definition and history) or the data of a client item.
        /// </summary>
        public void Update(object source)
        {
            var other = source as OverviewItemBase;
            if (other == null)
            {
                // Any source that is not an overview is treated as a client item, and its Data
                // member is handed to SyncWithItem; a null source also takes this branch, where
                // reading Data throws.
                SyncWithItem(((dynamic)source).Data);
                return;
            }
            // Builds an anonymous object with a Definition member, the shape SyncWithItem reads.
            // If the other overview has no definition, null is passed, SyncWithItem ignores it,
            // and the current data stays while the history below is still replaced.
            SyncWithItem(other.Definition == null ? null : new { Definition = other.Definition });
            History.Clear();
            foreach (var vi in other.History)
                History.Add(vi);
        }

        protected void OnDefinitionChanged()
        {
            // Name gets the definition's Name cast to AliasedString, or null when there is no
            // definition.
            Name.Data = Definition == null ? null : (AliasedString)Definition.Name;
            OnPropertyChanged("ID");
            OnPropertyChanged("Version");
            OnPropertyChanged("Name");
        }
    }

    /// <summary>
    /// An overview item whose data is a definition wrapper (<see cref="MaterialDefinition"/>, ...).
    /// </summary>
    public abstract class OverviewItemBase<TData> : OverviewItemBase where TData : class, new()
    {
        private TData _data;

        public TData Data
        {
            get { return _data; }
            set { _data = value; OnDefinitionChanged(); OnPropertyChanged("Data"); }
        }

        /// <summary>
        /// The wrapper's Definition member is also read dynamically, so TData needs no common base
        /// type.
        /// </summary>
        protected override dynamic Definition { get { return _data == null ? null : ((dynamic)_data).Definition; } }

        public override void SyncWithItem(object itemdata)
        {
            if (itemdata == null)
                return;
            // The new() constraint allows a fresh wrapper; it is typed dynamic so its Definition
            // can be set by name.
            dynamic d = new TData();
            d.Definition = ((dynamic)itemdata).Definition.Clone();
            // Going through the Data setter runs OnDefinitionChanged, which refreshes Name and the
            // ID and Version notifications.
            Data = d;
        }
    }

    public class MaterialOverviewItem : OverviewItemBase<MaterialDefinition>
    {
        /// <summary>
        /// Gives the default MaterialType while no data is set.
        /// </summary>
        public MaterialType MaterialType { get { return Data == null ? default(MaterialType) : Data.Definition.MaterialType; } }
    }

    public class ParametricSectionOverviewItem : OverviewItemBase<ParametricSectionDefinition> { }
    public class CustomSectionOverviewItem : OverviewItemBase<CustomSectionDefinition> { }
    public class VariableSectionOverviewItem : OverviewItemBase<VariableSectionDefinition> { }
    public class BoltOverviewItem : OverviewItemBase<BoltDefinition> { }
    public class NutOverviewItem : OverviewItemBase<NutDefinition> { }
    public class WasherOverviewItem : OverviewItemBase<WasherDefinition> { }
    public class AnchorBoltOverviewItem : OverviewItemBase<AnchorBoltDefinition> { }

    public class PlateSectionOverviewItem : OverviewItemBase<Data.PlateSectionItem>
    {
        public PlateSectionOverviewItem() { }

        public PlateSectionOverviewItem(PlateSection section)
        {
            // Stores the given section itself as the definition, without the Clone() that
            // SyncWithItem makes.
            Data = new Data.PlateSectionItem { Definition = section };
        }
    }
}
