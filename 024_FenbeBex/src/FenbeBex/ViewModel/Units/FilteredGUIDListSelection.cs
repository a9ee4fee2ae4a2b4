/*
 * Static unit holder whose class constructor initializes System, Classes, the FenbeBex Filter
 * unit, BasicItemList, FilteredList, LibrarySelection and Sorting in that order, then calls the
 * empty InitializeUnit. Touching any static member of this class triggers that sequence once per
 * application domain.
 */
namespace FenbeBex.ViewModel.Units {
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.Units;
    public sealed class FilteredGUIDListSelection {
        static FilteredGUIDListSelection() {
            // Requesting this type's own initializer while it is running returns immediately.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilteredGUIDListSelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // Filter and the item-list units come before LibrarySelection and Sorting, which fixes
            // their start order when none has run yet.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Filter).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BasicItemList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilteredList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private TStaticListSelectionViewModel TStaticListSelectionViewModel;
            private TDynamicListSelectionViewModel TDynamicListSelectionViewModel;
        }
    }
}
