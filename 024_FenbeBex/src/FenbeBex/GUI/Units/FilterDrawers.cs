/*
 * Supplies two fixed lists of filter drawers, one for section filters and one for material
 * filters, and a helper that finds the form enclosing a control. The static constructor fills both
 * lists first. It then forces the class constructors of the units this one depends on to run, so
 * those units are ready before any drawer is used. Each list holds four drawers taken from their
 * types' shared Defaults.Instance values, and the two lists differ only in the second drawer.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
using FenbeBex.Units;
using AdvancedPanel = FenbeBex.GUI.Units.AdvancedPanel;
using MessageCaptureForm.Units;

namespace FenbeBex.GUI.Units
{
    /// <summary>
    /// Defenitions for filter user interfaces.
    /// </summary>
    public sealed partial class FilterDrawers
    {
        /// <summary>
        /// Returns the nearest ancestor of value that is a TForm, or null when no ancestor is one.
        /// The search starts at value.Parent, so value itself is never returned even when it is a
        /// form. Because its Parent is read at once, value must not be null.
        /// </summary>
        internal static TWinControl GetParent(TWinControl value)
        {
            TWinControl aWinControl;
            TWinControl DParent;
            DParent = value.Parent;
            aWinControl = null;
            // Stops as soon as a form is found or the parent chain runs out. Take a button on a
            // panel on a form: the first pass sees the panel and moves up, the second finds the
            // form and sets the result, and the loop ends there.
            while (DParent != null && aWinControl == null)
            {
                if (DParent is TForm)
                {
                    aWinControl = DParent;
                }
                // Advances even after a match. The result is already set by then, so the extra
                // step does not change what is returned.
                DParent = DParent.Parent;
            }
            return aWinControl;
        }
        
        static FilterDrawers()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilterDrawers).TypeHandle);
            // Anything that reads these arrays by position relies on this slot order: panel
            // drawer, type bitmap drawer, flow panel drawer, check-list drawer. In this list the
            // bitmap drawer is the section-type one.
            SECTIONFILTERDRAWERS =
					new Galretia.TItemDrawer.TFilterDrawer[]{TFilterNodeAdvancedPanelDrawer.Defaults.Instance, 
					TSectionTypeFilterBitmapDrawer.Defaults.Instance, TFilterFlowPanelDrawer.Defaults.Instance, TFilterNodeCheckListBoxDrawer.Defaults.Instance}
					;
            // Same four slots as the section list, with the material-type bitmap drawer in second
            // place instead.
            MATERIALFILTERDRAWERS =
					new Galretia.TItemDrawer.TFilterDrawer[]{TFilterNodeAdvancedPanelDrawer.Defaults.Instance, 
					TMaterialTypeFilterBitmapDrawer.Defaults.Instance, TFilterFlowPanelDrawer.Defaults.Instance, TFilterNodeCheckListBoxDrawer.Defaults.Instance}
					;
            // Each call below runs the named type's static constructor if it has not run yet and
            // returns at once if it already has. The sequence therefore fixes the order in which
            // these units initialize.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionFilter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.MaterialFilter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvancedPanel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm.Units.MessageCaptureForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BitmapItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowPanelItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListBoxItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MenuItemDrawer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.CommonSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            // Has an empty body. The call is the same last step taken by the LibrarySelection,
            // SectionLibrary and LocalSectionSelection static constructors.
            InitializeUnit();
        }
        
        /// <summary>
        /// Does nothing itself. Calling it from outside still makes the static constructor above
        /// run first if it has not run yet.
        /// </summary>
        public static void InitializeUnit() {
        }
        
        /// <summary>
        /// Lists the panel, bitmap, flow panel, check-list and popup menu item and drawer types of
        /// this unit, with one private static field for each type.
        /// </summary>
        private static class TypeReferences {
            private static TFilterAdvancedPanelItem TFilterAdvancedPanelItem;
            private static TFilterNodeAdvancedPanelDrawer TFilterNodeAdvancedPanelDrawer;
            private static TFilterBitmapItem TFilterBitmapItem;
            private static TSectionTypeFilterBitmapItem TSectionTypeFilterBitmapItem;
            private static TMaterialTypeFilterBitmapItem TMaterialTypeFilterBitmapItem;
            private static TOriginFilterBitmapItem TOriginFilterBitmapItem;
            private static TFilterFlowPanelDrawer TFilterFlowPanelDrawer;
            private static TSectionTypeFilterBitmapDrawer TSectionTypeFilterBitmapDrawer;
            private static TMaterialTypeFilterBitmapDrawer TMaterialTypeFilterBitmapDrawer;
            private static TOriginFilterBitmapDrawer TOriginFilterBitmapDrawer;
            private static TFilterNodeCheckListItem TFilterNodeCheckListItem;
            private static TFilterNodeCheckListBoxDrawer TFilterNodeCheckListBoxDrawer;
            private static TFilterPopupMenuItem TFilterPopupMenuItem;
            private static TFilterMenuItemDrawer TFilterMenuItemDrawer;
        }
    }
}
