/*
 * Shows a TPowerConnectSplashForm for a splash view model, with the same create, set up, show
 * modally and destroy steps as the other splash units. Its class constructor initializes VCL
 * units, View Splash and the view-model Splash unit in the listed order. Language is not listed,
 * but initializing View Splash brings it up anyway.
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
    
    public sealed class SplashPowerConnect {
        public static TPowerConnectSplashForm PowerConnectSplashForm;
        static SplashPowerConnect() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SplashPowerConnect).TypeHandle);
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
            // Every unit listed after View Splash is already in View Splash's own list, so those
            // calls only matter if this runs while Splash is still initializing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Splash).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.Splash).TypeHandle);
            InitializeUnit();
        }
        public static void ShowSplashForm(FenbeBex.ViewModel.TSplashViewModel vm) {
            // The TPowerConnectSplashForm is assigned to a TSplashForm variable and created with
            // Application as owner; a throw from the constructor skips the try, so nothing needs
            // destroying then.
            TSplashForm form = new TPowerConnectSplashForm((System.ComponentModel.Component)Borland.Vcl.Units.Forms.Application);
            try {
                // Comes before ShowModal because ShowModal does not return until the dialog
                // closes.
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
            private TPowerConnectSplashForm TPowerConnectSplashForm;
        }
    }
}
