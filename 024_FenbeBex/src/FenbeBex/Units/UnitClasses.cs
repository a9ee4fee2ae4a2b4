// The unit classes of 024's units whose class constructors other units run and that no file holds.
namespace FenbeBex.Units
{
    /// <summary>
    /// Sorting, ListBoxItemDrawer and MaterialFilter are empty sealed classes with no fields, no
    /// methods and no static constructor, so naming one runs no code of its own.
    /// </summary>
    public sealed class Sorting { }
    public sealed class ListBoxItemDrawer { }
    public sealed class MaterialFilter { }
}

namespace FenbeBex.ViewModel.Units
{
    /// <summary>
    /// Like the classes above, each of these four declares nothing, so only its name and namespace
    /// set it apart; moving or renaming one changes what other code can reach by that name.
    /// </summary>
    public sealed class CommonLibrary { }
    public sealed class FilterPanel { }
    public sealed class FilteredList { }
    public sealed class EditableItemList { }
}

namespace FenbeBex.GUI.Units
{
    /// <summary>
    /// Six more classes without members; the one-line namespaces below follow the same pattern,
    /// with one empty class in each namespace.
    /// </summary>
    public sealed class ItemPanel { }
    public sealed class FlowPanelItem { }
    public sealed class ListBoxItemsSelection { }
    public sealed class BitmapItem { }
    public sealed class CheckListBoxItem { }
    public sealed class MenuItemDrawer { }
}

namespace ViewModelCommon.Units { public sealed class ViewModelCommon { } }
namespace Dlg_ImageListsForms.Units { public sealed class Dlg_ImageListsForms { } }
namespace AdvancedParameters.Units { public sealed class AdvancedParameters { } }
namespace Frm_AdvancedParameters.Units { public sealed class Frm_AdvancedParameters { } }
namespace Frm_LoginStatus.Units { public sealed class Frm_LoginStatus { } }
namespace Frm_SteelParameters.Units { public sealed class Frm_SteelParameters { } }
namespace Frm_TimberParameters.Units { public sealed class Frm_TimberParameters { } }
namespace ItemSetItemList.Units { public sealed class ItemSetItemList { } }
