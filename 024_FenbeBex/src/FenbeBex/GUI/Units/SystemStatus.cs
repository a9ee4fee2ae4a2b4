/*
 * Holds two fixed color themes and initializes the units the status frame code depends on. The
 * class constructor fills a basic and a gray RStatusFrameColorTheme first, then runs the class
 * constructors of the VCL, MessageCaptureForm, Galretia and GalreTia units in the listed order,
 * and ends with the empty InitializeUnit. Both themes are static fields set here, so every reader
 * sees the same values after first use of the class.
 */
namespace FenbeBex.GUI.Units {
using System.CodeDom.Compiler;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Exceptions;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.Units;
using GalreTia;
    
    public sealed class SystemStatus {
        /// <summary>
        /// Each theme is a copy of a local filled in the constructor; since RStatusFrameColorTheme
        /// is a struct, code that reads a theme into a variable and changes it leaves these fields
        /// unchanged.
        /// </summary>
        internal static RStatusFrameColorTheme BASICCOLORTHEME;
        internal static RStatusFrameColorTheme GRAYCOLORTHEME;
        static SystemStatus() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SystemStatus).TypeHandle);
            // The local is used without new, which C# allows only for a struct whose every field
            // is assigned first, so a new field in RStatusFrameColorTheme needs an assignment here
            // and in the gray theme.
            RStatusFrameColorTheme basicTheme;
            basicTheme.EMPTYCOLOR = (Borland.Vcl.TColor)8421504;
            basicTheme.VALIDCOLOR = (Borland.Vcl.TColor)0;
            basicTheme.BTNUPCOLOR = (Borland.Vcl.TColor)2825097;
            basicTheme.BTNDOWNCOLOR = (Borland.Vcl.TColor)3941818;
            basicTheme.OVERCOLOR = (Borland.Vcl.TColor)14474460;
            basicTheme.ENTERCOLOR = (Borland.Vcl.TColor)14934009;
            // unchecked lets this negative constant convert to TColor without a compile-time
            // overflow error; the gray theme repeats the same value.
            basicTheme.LEAVECOLOR = unchecked((Borland.Vcl.TColor)(-16777212));
            BASICCOLORTHEME = basicTheme;
            // The gray theme keeps EMPTYCOLOR, VALIDCOLOR, OVERCOLOR and LEAVECOLOR from the basic
            // theme and differs only in BTNUPCOLOR, BTNDOWNCOLOR and ENTERCOLOR.
            RStatusFrameColorTheme grayTheme;
            grayTheme.EMPTYCOLOR = (Borland.Vcl.TColor)8421504;
            grayTheme.VALIDCOLOR = (Borland.Vcl.TColor)0;
            grayTheme.BTNUPCOLOR = (Borland.Vcl.TColor)8421504;
            grayTheme.BTNDOWNCOLOR = (Borland.Vcl.TColor)12632256;
            grayTheme.OVERCOLOR = (Borland.Vcl.TColor)14474460;
            grayTheme.ENTERCOLOR = (Borland.Vcl.TColor)8421504;
            grayTheme.LEAVECOLOR = unchecked((Borland.Vcl.TColor)(-16777212));
            GRAYCOLORTHEME = grayTheme;
            // Dependency units are initialized only after both themes are set, so any of their
            // initialization code that reads the themes sees the filled values rather than zeroed
            // ones.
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageCaptureForm.Units.MessageCaptureForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
        
        private sealed class TypeReferences {
            private RStatusFrameColorTheme RStatusFrameColorTheme;
            private EConnectionResult EConnectionResult;
            private RItemStatus RItemStatus;
            private DGetStringList DGetStringList;
            private DGetStatus DGetStatus;
            private TSystemStatusFrame TSystemStatusFrame;
        }
    }
}
