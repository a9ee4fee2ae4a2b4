using System;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The editable form of a library item's data, as an edit model's state holds it. Its
    /// Definition is the bindable UBSM wrapper over the data's definition; a change made through
    /// the wrapper is reported as a change of Definition, so edit models record it for undo.
    /// </summary>
    public abstract class LibraryItem<TData, TDef, TDefWrapper> : NotifyObject<TData>
        where TData : Data.DefinitionData<TData, TDef>, new()
        where TDef : class, ICloneable, new()
        where TDefWrapper : GalreTia.MVVM.NotifyObject<TDef>, new()
    {
        private readonly TDefWrapper _definition = new TDefWrapper();

        protected LibraryItem()
        {
            _definition.PropertyChanged += (s, e) => OnPropertyChanged("Definition");
        }

        public TDefWrapper Definition { get { return _definition; } }

        protected override void UpdateChildData()
        {
            base.UpdateChildData();
            _definition.Data = _data == null ? null : _data.Definition;
        }
    }

    public class MaterialItem : LibraryItem<Data.MaterialItem, UBSM.Physical.Material, MVVM.UBSM.Physical.Material> { }
    public class ParametricSectionItem : LibraryItem<Data.ParametricSectionItem, UBSM.Physical.ParametricSection, MVVM.UBSM.Physical.ParametricSection> { }
    public class CustomSectionItem : LibraryItem<Data.CustomSectionItem, UBSM.Physical.CustomSection, MVVM.UBSM.Physical.CustomSection> { }
    public class VariableSectionItem : LibraryItem<Data.VariableSectionItem, UBSM.Physical.VariableSection, MVVM.UBSM.Physical.VariableSection> { }
    public class PlateSectionItem : LibraryItem<Data.PlateSectionItem, UBSM.Physical.PlateSection, MVVM.UBSM.Physical.PlateSection> { }
    public class BoltItem : LibraryItem<Data.BoltItem, UBSM.Physical.Connections.Bolt, MVVM.UBSM.Physical.Connections.Bolt> { }
    public class NutItem : LibraryItem<Data.NutItem, UBSM.Physical.Connections.Nut, MVVM.UBSM.Physical.Connections.Nut> { }
    public class WasherItem : LibraryItem<Data.WasherItem, UBSM.Physical.Connections.Washer, MVVM.UBSM.Physical.Connections.Washer> { }
    public class AnchorBoltItem : LibraryItem<Data.AnchorBoltItem, UBSM.Physical.Connections.AnchorBolt, MVVM.UBSM.Physical.Connections.AnchorBolt> { }
}
