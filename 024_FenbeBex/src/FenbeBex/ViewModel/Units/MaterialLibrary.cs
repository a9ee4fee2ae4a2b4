/*
 * Makes sure a fixed list of types has finished static setup before MaterialLibrary is used. The
 * static constructor passes each listed type to RuntimeHelpers.RunClassConstructor, in the order
 * written, and then calls Initialization. A type whose static constructor already ran earlier in
 * the process is skipped, so the first class that reaches a shared type decides when that type
 * initializes.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Units;

namespace FenbeBex.ViewModel.Units
{
    /// <summary>
    /// Gedrag van het scherm biblioteek van Materialen
    /// </summary>
    public sealed class MaterialLibrary
    {
        /// <summary>
        /// The runtime runs this once per application domain, the first time MaterialLibrary is
        /// used. If a listed type's static constructor throws, the error leaves here as a
        /// TypeInitializationException, and MaterialLibrary stays unusable after that.
        /// </summary>
        static MaterialLibrary()
        {
            // Naming its own type does nothing here: this thread is already running
            // MaterialLibrary's static constructor, so the runtime returns at once and does not
            // run it again.
            RuntimeHelpers.RunClassConstructor(typeof(MaterialLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommonLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ViewModelCommon.Units.ViewModelCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MaterialSelection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImportDatabaseItems).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BasicItemList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.NormInformation).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.MaterialFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MaterialTypeChooser.Units.MaterialTypeChooser).TypeHandle);
            // ImportLibrary's static constructor runs its own list at this point. Types only it
            // names, such as XmlDoc and MaterialOperations, start here. The ones it shares with
            // this list, such as SysUtils and LibraryOperations, already ran above and are
            // skipped.
            RuntimeHelpers.RunClassConstructor(typeof(ImportLibrary.Units.ImportLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FilteredList).TypeHandle);

            // This call comes last, so code in Initialization can count on every type above being
            // initialized.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private class __Surrogate
        {
            private TUsedMaterialFinder TUsedMaterialFinder;
            private TMaterialLibraryViewModel TMaterialLibraryViewModel;
        }
    }
}
