/*
 * Holds no callable members beyond an empty InitializeUnit. Its static constructor forces the
 * class constructors of the units it depends on to run in a fixed order. The nested TypeReferences
 * class names EOverviewStatus, SOverviewStatus and TLocalSectionSelectionViewModel through private
 * static fields.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using GalreTia.Units;
using Galretia.Units;
using FenbeBex.Units;
using Math = System.Math;

namespace FenbeBex.ViewModel.Units
{
    /// <summary>
    /// Has only static members, so nothing here depends on an instance.
    /// </summary>
    public sealed class LocalSectionSelection
    {
        /// <summary>
        /// The order of calls fixes the order in which units such as Filter, LibrarySelection,
        /// FilteredList and the section units initialize. Each call returns at once if that type's
        /// constructor has already run.
        /// </summary>
        static LocalSectionSelection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LocalSectionSelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilteredList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.LibraryOperations).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.VariableSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BasicItemList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.CommonSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.SectionFilter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_ImageListsForms.Units.Dlg_ImageListsForms).TypeHandle);
            InitializeUnit();
        }
        
        /// <summary>
        /// Empty body. Calling it from another unit only makes the static constructor above run
        /// first if it has not run yet.
        /// </summary>
        public static void InitializeUnit() {
        }
        
        /// <summary>
        /// Names the three types through one private static field each and holds no values of its
        /// own.
        /// </summary>
        private static class TypeReferences {
            private static EOverviewStatus EOverviewStatus;
            private static SOverviewStatus SOverviewStatus;
            private static TLocalSectionSelectionViewModel TLocalSectionSelectionViewModel;
        }
    }
}
