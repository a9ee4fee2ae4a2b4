/*
 * Makes sure the section-selection screen's dependencies finish static setup before
 * SectionSelection is used. The static constructor calls RuntimeHelpers.RunClassConstructor on
 * each listed type in order and then calls Initialization. SectionLibrary's static constructor
 * also names this class, so this list may run in the middle of SectionLibrary's. In that case,
 * types SectionLibrary already initialized, such as System and Classes, are skipped here.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Units;

namespace FenbeBex.ViewModel.Units
{
    /// <summary>
    /// Gedrag van het scherm selectie van profielen
    /// </summary>
    public sealed class SectionSelection
    {
        /// <summary>
        /// Runs once, when SectionSelection is first used or when another static constructor passes
        /// it to RunClassConstructor. A failure in any listed type leaves here as a
        /// TypeInitializationException.
        /// </summary>
        static SectionSelection()
        {
            // This thread is already inside SectionSelection's static constructor, so the runtime
            // returns at once.
            RuntimeHelpers.RunClassConstructor(typeof(SectionSelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FilteredList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ViewModelCommon.Units.ViewModelCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm.Units.MessageCaptureForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Import).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Translations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);

            // This call is last, so code in Initialization runs after all the types above have
            // been initialized.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private class __Surrogate
        {
            private TItemSetNotifier TItemSetNotifier;
            private TSectionSelectionViewModel TSectionSelectionViewModel;
        }
    }
}
