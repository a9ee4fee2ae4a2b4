/*
 * Declares ELicenses, which holds two license name constants plus instance and class-level members
 * that each pass straight to TObjectHelper with no logic of their own. Its static constructor
 * makes the GlobalVariables unit's type initializer run before any instance or static member of
 * ELicenses is first used.
 */
namespace GalreTia
{
    [Borland.Delphi.TUnitNameAttribute("GalreTia.GlobalVariables")]
    public partial class ELicenses
    {
        /// <summary>
        /// Being const, these values are copied into calling code when it is compiled, so reading
        /// ELicenses.QUALAVIO or MRP does not run the static constructor below.
        /// </summary>
        public const string QUALAVIO =
              "Qualavio";
        public const string MRP =
              "MRP";

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members take Self, the metaclass the call is made for, and cast it to the
        /// helper's class-reference type before forwarding it.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ELicenses.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ELicenses.MetaClass Self,[System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(ELicenses.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(ELicenses.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ELicenses.MetaClass Self, 
            Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ELicenses.MetaClass Self,[System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ELicenses.MetaClass Self,System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so the helper can replace the object the caller holds.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RunClassConstructor runs the GlobalVariables type initializer at most once per
        /// application domain, so a type initializer that has already run is not repeated when this
        /// type is first touched.
        /// </summary>
        static ELicenses()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
        }
    }
}
