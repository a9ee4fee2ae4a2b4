/*
 * Shows a modal TSplashForm for a splash view model and initializes the units it depends on. The
 * class constructor runs the class constructors of VCL units, Language, the view-model Splash
 * unit, GUI SystemStatus and the Galretia and GalreTia units in the listed order, so calling
 * ShowSplashForm first brings all of them up. ShowSplashForm creates the form, hands it the view
 * model, blocks in ShowModal until the form closes, and then destroys it.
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
using FenbeBex.Units;
using GalreTia;
using GalreTia.Units;
using GalreTia.Gateway.Client;
using FenbeBex.GUI.Units;
using Galretia.Units;
    public sealed class Splash {
		public static TSplashForm SplashForm;
		static Splash() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Splash).TypeHandle);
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.Splash).TypeHandle);
			// GUI SystemStatus is initialized here, so its two color themes are set before this
			// unit finishes initializing.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.SystemStatus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
			InitializeUnit();
		}
		public static void ShowSplashForm(FenbeBex.ViewModel.TSplashViewModel vm) {
			// The form is owned by Application; if this constructor throws, the try is never
			// entered and there is nothing to destroy.
			TSplashForm form = new TSplashForm((System.ComponentModel.Component)Borland.Vcl.Units.Forms.Application);
			// The try starts after creation, so Destroy runs even when DlgSetup or ShowModal
			// throws, and the form never outlives this call.
			try {
				// Must come before ShowModal, which blocks until the dialog closes; anything set
				// up after it would only apply once the dialog is gone.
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
			private TSplashForm TSplashForm;
		}
	}
}
