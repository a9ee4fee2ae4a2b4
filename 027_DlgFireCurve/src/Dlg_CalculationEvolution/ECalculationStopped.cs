/*
 * Defines an exception type for a stopped calculation, shaped to look like a Delphi-style class
 * with both .NET constructors and Delphi-style class methods. The static Create* factories and the
 * class queries take an ECalculationStopped.Meta class reference as Self, cast it to
 * Borland.Delphi.TClass, and hand it to Borland.Vcl.ExceptionHelper or
 * Borland.Delphi.TObjectHelper. Instance methods pass this to TObjectHelper in the same way. A
 * static constructor forces the unit's own type to initialise before this type is first used.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl;
namespace Dlg_CalculationEvolution
{
    [Borland.Delphi.TUnitNameAttribute("Dlg_CalculationEvolution")]
    public partial class ECalculationStopped : System.Exception
    {
        /// <summary>
        /// Each Create* factory is declared to return System.Exception rather than
        /// ECalculationStopped, so callers must cast the result to use members of this type.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Exception CreateFmt(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Msg, [System.Runtime.InteropServices.InAttribute()] params System.Object[] Args)
        {
            return Borland.Vcl.ExceptionHelper.CreateFmt((Borland.Delphi.TClass) Self, Msg, Args);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Exception CreateHelp(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Msg, int AHelpContext)
        {
            return Borland.Vcl.ExceptionHelper.CreateHelp((Borland.Delphi.TClass) Self, Msg, AHelpContext);
        }
        
        /// <summary>
        /// Unlike CreateFmt and CreateResFmt, Args here is not params, so callers must build an
        /// explicit array before passing the help context.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Exception CreateFmtHelp(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Msg, [System.Runtime.InteropServices.InAttribute()] System.Object[] Args, int AHelpContext)
        {
            return Borland.Vcl.ExceptionHelper.CreateFmtHelp((Borland.Delphi.TClass) Self, Msg, Args, AHelpContext);
        }
        
        /// <summary>
        /// The message here is a plain string and is passed through unchanged with the class
        /// reference.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Exception CreateRes(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Msg)
        {
            return Borland.Vcl.ExceptionHelper.CreateRes((Borland.Delphi.TClass) Self, Msg);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Exception CreateResFmt(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Msg, [System.Runtime.InteropServices.InAttribute()] params System.Object[] Args)
        {
            return Borland.Vcl.ExceptionHelper.CreateResFmt((Borland.Delphi.TClass) Self, Msg, Args);
        }
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// The instance's class is read by TObjectHelper as an object and cast back to TClass, and
        /// the attribute marks the return as the TClass alias.
        /// </summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return (Borland.Delphi.TClass)Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The class-level queries take a Meta reference instead of an instance, so they can be
        /// called without first creating an exception object.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4U)]
        public static string ClassName(ECalculationStopped.Meta Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TClass) Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TClass) Self, Name);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public static Borland.Delphi.TClass ClassParent(ECalculationStopped.Meta Self)
        {
            return (Borland.Delphi.TClass)Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TClass) Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(ECalculationStopped.Meta Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TClass) Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(ECalculationStopped.Meta Self, Borland.Delphi.TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TClass) Self, AClass);
        }
        
        /// <summary>
        /// MethodAddress and MethodName both pass members around as System.Reflection.MemberInfo,
        /// so a value returned by one can be given to the other.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(ECalculationStopped.Meta Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TClass) Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4U)]
        public static string MethodName(ECalculationStopped.Meta Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TClass) Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so the helper can replace the caller's object.
        /// </summary>
        public void Dispatch(ref System.Object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// RunClassConstructor makes sure the unit type's static constructor has run before any
        /// member of this exception is used, and it does nothing if it has already run.
        /// </summary>
        static ECalculationStopped()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_CalculationEvolution.Units.Dlg_CalculationEvolution).TypeHandle);
        }
        
        /// <summary>
        /// The .NET constructors go straight to System.Exception and do not pass through the
        /// ExceptionHelper factories above.
        /// </summary>
        public ECalculationStopped()
        {
        }
        
        public ECalculationStopped(string message)
            : 
                base(message)
        {
        }
        
        /// <summary>
        /// The inner exception is handed to System.Exception, which exposes it through
        /// InnerException.
        /// </summary>
        public ECalculationStopped(string message, System.Exception innerException)
            : 
                base(message, innerException)
        {
        }
    }
}
