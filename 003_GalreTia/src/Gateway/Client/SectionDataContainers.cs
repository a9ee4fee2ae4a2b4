/*
 * Declares the typed data containers for parametric, custom and variable sections, anchor bolts,
 * nuts and washers. Each closes LibraryDataContainer over three types: its overview item, its
 * wrapper from the Data namespace and its client item type. Each constructor passes the provider
 * and item mode straight to the base, so all loading and merging behaviour comes from
 * LibraryDataContainer.
 */
namespace GalreTia.Gateway.Client
{
    // The containers of the other library kinds: the material container's logic over their own
    // overview, data and item types (see LibraryDataContainer).
    public class ParametricSectionDataContainer : LibraryDataContainer<ParametricSectionOverviewItem, Data.ParametricSectionItem, ParametricSectionItem>
    {
        /// <summary>
        /// itemmode defaults to Complete, so a caller that leaves it out gets all database item
        /// data fetched at loading.
        /// </summary>
        public ParametricSectionDataContainer(IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

    public class CustomSectionDataContainer : LibraryDataContainer<CustomSectionOverviewItem, Data.CustomSectionItem, CustomSectionItem>
    {
        public CustomSectionDataContainer(IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

    public class VariableSectionDataContainer : LibraryDataContainer<VariableSectionOverviewItem, Data.VariableSectionItem, VariableSectionItem>
    {
        public VariableSectionDataContainer(IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

    public class AnchorBoltDataContainer : LibraryDataContainer<AnchorBoltOverviewItem, Data.AnchorBoltItem, AnchorBoltItem>
    {
        public AnchorBoltDataContainer(IDataProvider<AnchorBoltOverviewItem, Data.AnchorBoltItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

    /// <summary>
    /// Data.NutItem is the data wrapper, while the unqualified NutItem is the client item type; the
    /// two type arguments differ only by namespace, as in every container here.
    /// </summary>
    public class NutDataContainer : LibraryDataContainer<NutOverviewItem, Data.NutItem, NutItem>
    {
        public NutDataContainer(IDataProvider<NutOverviewItem, Data.NutItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

    /// <summary>
    /// Another container that adds nothing to the base; the washer types take the same three slots.
    /// </summary>
    public class WasherDataContainer : LibraryDataContainer<WasherOverviewItem, Data.WasherItem, WasherItem>
    {
        public WasherDataContainer(IDataProvider<WasherOverviewItem, Data.WasherItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
            : base(provider, itemmode) { }
    }

}
