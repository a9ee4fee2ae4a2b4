/*
 * Puts the TCheckTreeView component type on a named page of the VCL component palette. The static
 * constructor makes sure the units it depends on are set up first.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace FenbeBex.GUI.Units {
    public sealed class CheckTreeView {
        /// <summary>
        /// Registers TCheckTreeView on the "FenbeBex Components" component palette page.
        /// </summary>
        public static void Register() {
            // RegisterComponents takes an array of metaclasses. To put another component on the
            // same page, add its MetaClass.Instance to this array.
            Borland.Vcl.Units.Classes.RegisterComponents("FenbeBex Components", new Borland.Delphi.TClass[] { TCheckTreeView.MetaClass.Instance });
        }
        /// <summary>
        /// Runs the listed units' static constructors in order, and skips any that have already
        /// run.
        /// </summary>
        static CheckTreeView() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
        }
    }
}
