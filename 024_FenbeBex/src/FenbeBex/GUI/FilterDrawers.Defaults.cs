using Galretia;

namespace FenbeBex.GUI
{
    // The class references the filter drawer lists of FenbeBex.GUI.FilterDrawers hold: the drawer's
    // own metaclass where it draws, else the class reference that hands the call to an instance.

    public partial class TFilterNodeAdvancedPanelDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.__n4b3d3d3e291fa7c4580b9466(typeof(TFilterNodeAdvancedPanelDrawer)); }
    }

    public partial class TSectionTypeFilterBitmapDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.__n4b3d3d3e291fa7c4580b9466(typeof(TSectionTypeFilterBitmapDrawer)); }
    }

    public partial class TFilterFlowPanelDrawer
    {
        public static class Defaults { public static TItemDrawer.TFilterDrawer Instance => dx.ly; }
    }

    public partial class TFilterNodeCheckListBoxDrawer
    {
        public static class Defaults { public static TItemDrawer.TFilterDrawer Instance => dz.ma; }
    }

    public partial class TMaterialTypeFilterBitmapDrawer
    {
        public static class Defaults { public static TItemDrawer.TFilterDrawer Instance => eb.mc; }
    }
}

namespace FenbeBex.GUI.Units
{
    public sealed partial class FilterDrawers
    {
        /// <summary>The drawers of the section and material filter panels, in the order they are tried.</summary>
        public static Galretia.TItemDrawer.TFilterDrawer[] SECTIONFILTERDRAWERS, MATERIALFILTERDRAWERS;
    }
}
