/*
 * Static unit holder whose class constructor initializes the Delphi System, VCL Classes and
 * LibraryOperations units in that order and then calls the empty InitializeUnit. Touching any
 * static member of this class triggers that sequence once.
 */
namespace FenbeBex.Units {
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
    public sealed class TemporaryDBItemManager {
        static TemporaryDBItemManager() {
            // Re-requesting this type's own initializer while it runs returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TemporaryDBItemManager).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibraryOperations).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private TTemporaryDBItemManager TTemporaryDBItemManager;
        }
    }
}
