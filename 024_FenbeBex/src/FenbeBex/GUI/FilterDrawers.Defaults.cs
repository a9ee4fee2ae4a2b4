using Galretia;

namespace FenbeBex.GUI
{
    // The class references the filter drawer lists of FenbeBex.GUI.FilterDrawers hold: the drawer's
    // own metaclass where it draws, else the class reference that hands the call to an instance.

    public partial class TFilterNodeAdvancedPanelDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.TFilterDrawer(typeof(TFilterNodeAdvancedPanelDrawer)); }
    }

    public partial class TSectionTypeFilterBitmapDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.TFilterDrawer(typeof(TSectionTypeFilterBitmapDrawer)); }
    }

    public partial class TFilterFlowPanelDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.TFilterDrawer(dx.ly); }
    }

    public partial class TFilterNodeCheckListBoxDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.TFilterDrawer(dz.ma); }
    }

    public partial class TMaterialTypeFilterBitmapDrawer
    {
        public static class Defaults { public static readonly TItemDrawer.TFilterDrawer Instance = new TItemDrawer.TFilterDrawer(eb.mc); }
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
