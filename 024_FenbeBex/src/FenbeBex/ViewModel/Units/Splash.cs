/*
 * Static unit holder whose class constructor initializes System, Graphics, Classes, Galretia
 * DefinitionType, MessageCaptureForm, Forms, StrUtils, SysUtils, GeneralTools and Controls in that
 * order, then calls the empty InitializeUnit. View Splash, SplashDiamonds and SplashPowerConnect
 * each initialize this unit from their own class constructors, so it is up before any splash form
 * receives a view model.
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
using GalreTia.Gateway.Client;
using Galretia.Units;
    public sealed class Splash {
        static Splash() {
            // Re-requesting this class's own initializer while it runs returns without re-entering
            // it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Splash).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            // MessageCaptureForm is brought up before Forms here; a unit that is already
            // initialized elsewhere is skipped.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm.Units.MessageCaptureForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private TSplashViewModelBasic TSplashViewModelBasic;
            private TSplashViewModel TSplashViewModel;
        }
    }
}
