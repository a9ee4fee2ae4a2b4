/*
 * Makes sure the import library's dependencies finish static setup: the static constructor calls
 * RuntimeHelpers.RunClassConstructor on each listed type in order and then calls Initialization.
 * MaterialLibrary's static constructor names this class, so this list may run nested inside
 * MaterialLibrary's.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Units;

namespace ImportLibrary.Units
{
    public sealed class ImportLibrary
    {
        /// <summary>
        /// Runs once per application domain; a listed type that throws during initialization makes
        /// this fail with a TypeInitializationException.
        /// </summary>
        static ImportLibrary()
        {
            // This type is already being initialized on this thread, so this returns without doing
            // anything.
            RuntimeHelpers.RunClassConstructor(typeof(ImportLibrary).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Import).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MaterialOperations).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.IO).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);

            // This call comes after the whole list, so code in Initialization can rely on every
            // type above being initialized.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private class __Surrogate
        {
            private TImportLibrary TImportLibrary;
        }
    }
}
