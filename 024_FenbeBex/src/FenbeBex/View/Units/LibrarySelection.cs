/*
 * Opens a modal library selection dialog for a view model and returns the identifier of the chosen
 * item. Four SelectItemFromDatabase overloads lead into the one taking an edit handler, item
 * drawers, filter drawers and a visualisation drawer. The shorter overloads fill in empty drawer
 * arrays, a null visualisation drawer and, where the caller gives none, a null edit handler. The
 * main overload builds a TDatabaseSelectionView, shows or hides its edit and lock buttons
 * according to its arguments, runs the dialog and frees it on every path. Guid.Empty comes back
 * whenever no usable selection was made.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Gateway.Client;
using Galretia.Units;
using GalreTia.Units;
using FenbeBex.Units;
using FenbeBex.ViewModel.Units;
using Math = Borland.Vcl.Units.Math;

namespace FenbeBex.View.Units
{
    /// <summary>
    /// Helper methods for usage of the library selection user interfaces.
    /// </summary>
    public sealed class LibrarySelection
    {
        public const ushort CM_SET_SELECTION = 1034;
        
        /// <summary>
        /// Copies both arrays before passing them on, so the dialog cannot change the caller's
        /// arrays. The copy is shallow, so the drawer objects themselves are shared, and null
        /// arrays stay null. Passing a null edit handler means the dialog shows no edit button.
        /// </summary>
        public static System.Guid SelectItemFromDatabase(FenbeBex.ViewModel.ILibrarySelectionViewModel viewModel, IListBoxItemDrawer[] itemDrawers, Galretia.TItemDrawer.TFilterDrawer[] filterDrawers, [Borland.Delphi.TAliasTypeAttribute(typeof(Galretia.TItemDrawer.TFilterDrawer))] Galretia.TItemDrawer.TFilterDrawer visualisationDrawer, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool locked)
        {
            if (filterDrawers != null) filterDrawers = (Galretia.TItemDrawer.TFilterDrawer[])filterDrawers.Clone();
            if (itemDrawers != null) itemDrawers = (IListBoxItemDrawer[])itemDrawers.Clone();
            return SelectItemFromDatabase(viewModel, null, itemDrawers, filterDrawers, visualisationDrawer, locked);
        }
        
        /// <summary>
        /// Main overload. The view model goes straight into the dialog constructor. The result is
        /// the selected item's identifier, or Guid.Empty.
        /// </summary>
        public static System.Guid SelectItemFromDatabase(FenbeBex.ViewModel.ILibrarySelectionViewModel viewModel, TNotifyEvent OnEdit, IListBoxItemDrawer[] itemDrawers, Galretia.TItemDrawer.TFilterDrawer[] filterDrawers, [Borland.Delphi.TAliasTypeAttribute(typeof(Galretia.TItemDrawer.TFilterDrawer))] Galretia.TItemDrawer.TFilterDrawer visualisationDrawer, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool locked)
        {
            if (filterDrawers != null) filterDrawers = (Galretia.TItemDrawer.TFilterDrawer[])filterDrawers.Clone();
            if (itemDrawers != null) itemDrawers = (IListBoxItemDrawer[])itemDrawers.Clone();
            System.Guid i;
            TDatabaseSelectionView DDatabaseDialog;
            i = System.Guid.Empty;
            // The dialog receives the filter drawers and the visualisation drawer at construction.
            // The item drawers are assigned to its field afterwards, before the dialog is shown.
            DDatabaseDialog = new TDatabaseSelectionView(viewModel, filterDrawers, visualisationDrawer);
            DDatabaseDialog.FItemDrawers = itemDrawers;
            
            // The edit button and ToolButton3 appear together only when a handler is given. The
            // handler is stored on the dialog at the same time, so the button has something to
            // call.
            if (OnEdit != null)
            {
              DDatabaseDialog.FOnEdit = OnEdit;
              DDatabaseDialog.btnEdit.Visible = true;
              DDatabaseDialog.ToolButton3.Visible = true;
            }
            else
            {
              DDatabaseDialog.btnEdit.Visible = false;
              DDatabaseDialog.ToolButton3.Visible = false;
            }
            
            // With locked true, the lock button and ToolButton4 are shown and the dialog starts
            // locked. With false both are hidden and SetLocked is not called, so the dialog keeps
            // its own initial lock state.
            if (locked)
            {
              DDatabaseDialog.btnLock.Visible = true;
              DDatabaseDialog.ToolButton4.Visible = true;
              DDatabaseDialog.SetLocked(locked);
            }
            else
            {
              DDatabaseDialog.btnLock.Visible = false;
              DDatabaseDialog.ToolButton4.Visible = false;
            }
            // The finally block frees the dialog even when ShowModal or GetSelectedID raises an
            // exception. The identifier is copied into i before the dialog is freed.
            try {
              {
                // Only an OK close can produce an identifier. Any other modal result leaves i at
                // Guid.Empty.
                if (DDatabaseDialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
                {
                  // If the dialog is still locked when OK is pressed, the selection is discarded
                  // and Guid.Empty is returned. A caller therefore cannot tell a locked OK from a
                  // cancel by the result alone.
                  if (DDatabaseDialog.FLocked)
                  {
                    i = System.Guid.Empty;
                  }
                  else
                  {
                    i = DDatabaseDialog.GetSelectedID();
                  }
                }
              }
            } finally {DDatabaseDialog.Free();}
            return i;
        }
        
        /// <summary>
        /// Shows the dialog with an optional edit handler but no item, filter or visualisation
        /// drawers. Both arrays are empty rather than null, and the visualisation drawer is null.
        /// </summary>
        public static System.Guid SelectItemFromDatabase(FenbeBex.ViewModel.ILibrarySelectionViewModel viewModel, TNotifyEvent OnEdit, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool locked)
        {
            FenbeBex.ViewModel.ILibrarySelectionViewModel DViewModel;
            TNotifyEvent DOnEdit;
            IListBoxItemDrawer[] DItemDrawers;
            Galretia.TItemDrawer.TFilterDrawer[] DFilterDrawers;
            DViewModel = viewModel;
            DOnEdit = OnEdit;
            IListBoxItemDrawer[] EmptyItemDrawers;
            EmptyItemDrawers = new IListBoxItemDrawer[0];
            DItemDrawers = EmptyItemDrawers;
            Galretia.TItemDrawer.TFilterDrawer[] EmptyFilterDrawers;
            EmptyFilterDrawers = new Galretia.TItemDrawer.TFilterDrawer[0];
            DFilterDrawers = EmptyFilterDrawers;
            {
              return SelectItemFromDatabase(DViewModel, DOnEdit, DItemDrawers, DFilterDrawers, null, locked);
            }
        }
        
        /// <summary>
        /// Simplest form, with no edit handler and no drawers. It goes through the first overload,
        /// which copies the new empty arrays and passes a null edit handler, so the edit button
        /// stays hidden.
        /// </summary>
        public static System.Guid SelectItemFromDatabase(FenbeBex.ViewModel.ILibrarySelectionViewModel viewModel, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool locked)
        {
            FenbeBex.ViewModel.ILibrarySelectionViewModel DViewModel;
            IListBoxItemDrawer[] DItemDrawers;
            Galretia.TItemDrawer.TFilterDrawer[] DFilterDrawers;
            DViewModel = viewModel;
            IListBoxItemDrawer[] EmptyItemDrawers;
            EmptyItemDrawers = new IListBoxItemDrawer[0];
            DItemDrawers = EmptyItemDrawers;
            Galretia.TItemDrawer.TFilterDrawer[] EmptyFilterDrawers;
            EmptyFilterDrawers = new Galretia.TItemDrawer.TFilterDrawer[0];
            DFilterDrawers = EmptyFilterDrawers;
            {
                return SelectItemFromDatabase(DViewModel, DItemDrawers, DFilterDrawers, null, locked);
            }
        }
        
        /// <summary>
        /// Forces the class constructors of the units this one depends on to run in the listed
        /// order, then calls the empty InitializeUnit.
        /// </summary>
        static LibrarySelection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.AppEvnts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.ListBoxItemDrawer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.FilteredList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.ItemPanel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.FilterDrawers).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.BasicItemList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            InitializeUnit();
        }
        
        /// <summary>
        /// Empty body. Calling it only makes the static constructor run first if it has not run
        /// yet.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
