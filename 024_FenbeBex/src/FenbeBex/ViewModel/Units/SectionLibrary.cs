/*
 * Makes sure the types the section library depends on finish static setup before SectionLibrary is
 * used. The static constructor calls RuntimeHelpers.RunClassConstructor on each listed type in
 * turn and then calls Initialization. One entry is SectionSelection, whose own static constructor
 * runs a second list nested inside this one. Because of that, some types here are initialized
 * earlier than their place in this list suggests. The runtime runs each static constructor at most
 * once, so a later entry for a type that already ran does nothing.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Units;

namespace FenbeBex.ViewModel.Units
{
    /// <summary>
    /// Gedrag van het scherm biblioteek van profielen
    /// </summary>
    public sealed class SectionLibrary
    {
        /// <summary>
        /// Runs once, the first time SectionLibrary is used. If any listed type fails to
        /// initialize, that failure leaves this constructor as a TypeInitializationException, and
        /// SectionLibrary cannot be used after that.
        /// </summary>
        static SectionLibrary()
        {
            // The runtime sees that this thread is already initializing SectionLibrary and returns
            // without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(SectionLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ViewModelCommon.Units.ViewModelCommon).TypeHandle);
            // If SectionSelection has not run yet, its list runs here. Trace it: System, Classes,
            // LibrarySelection and ViewModelCommon already ran above and are skipped. Section,
            // FilteredList, Filter, SysUtils, Sorting, LibraryOperations and the rest of its list
            // start now. So the entries for those types further down this list find them already
            // initialized and do nothing. If SectionSelection ran earlier in the process, this
            // call does nothing and those types follow whatever order that earlier run gave them.
            RuntimeHelpers.RunClassConstructor(typeof(SectionSelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImportDatabaseItems).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BasicItemList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.IO).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.SectionTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.KnownGUIDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Import).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Translations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.CommonSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(EditableItemList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);
            // SectionFilter has already run by this point if the SectionSelection entry above
            // started that class's list, because SectionSelection names it too.
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dlg_ConflictResolution.Units.Dlg_ConflictResolution).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dlg_ListBoxSelection.Units.Dlg_ListBoxSelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ItemSetItemList.Units.ItemSetItemList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FilteredList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);

            // This call comes after the whole list, so code in Initialization can rely on every
            // type above being initialized.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private class __Surrogate
        {
            private TSectionLibraryViewModel TSectionLibraryViewModel;
        }
    }
}
