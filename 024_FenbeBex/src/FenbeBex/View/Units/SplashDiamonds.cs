/*
 * Shows a TDiamondsSplashForm the same way View Splash shows its form. Its class constructor
 * initializes VCL units, View Splash, Language and the view-model Splash unit in the listed order.
 * ShowSplashForm creates the form, passes it the view model, shows it modally and destroys it in a
 * finally block.
 */
namespace FenbeBex.View.Units {
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.ViewModel;
using GalreTia.Units;
    public sealed class SplashDiamonds {
        public static TDiamondsSplashForm DiamondsSplashForm;
        static SplashDiamonds() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SplashDiamonds).TypeHandle);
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
            // Initializing View Splash already initializes every unit listed after it, so those
            // later calls return without work unless Splash's own initialization is still in
            // progress on this thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Splash).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.Splash).TypeHandle);
            InitializeUnit();
        }
        public static void ShowSplashForm(FenbeBex.ViewModel.TSplashViewModel vm) {
            // The new TDiamondsSplashForm is held in a TSplashForm variable, so this method runs
            // the same DlgSetup, ShowModal and Destroy steps as View Splash.
            TSplashForm form = new TDiamondsSplashForm((System.ComponentModel.Component)Borland.Vcl.Units.Forms.Application);
            // Destroy in the finally block frees the form even if DlgSetup or ShowModal throws;
            // ShowModal blocks until the dialog is closed.
            try {
                form.DlgSetup(vm);
                ((Borland.Vcl.TCustomForm)form).ShowModal();
            }
            finally {
                ((Borland.Vcl.TCustomForm)form).Destroy();
            }
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private TDiamondsSplashForm TDiamondsSplashForm;
        }
    }
}
