/*
 * Supplies ESectionLegacyItems with Delphi-style object members, each one forwarding to
 * TObjectHelper. The instance members pass this. The static TMethod members take a Self of type hs
 * and cast it to __na21253d601aa31a4612b438b before forwarding. The class keeps no state beyond
 * two string constants. Its static constructor runs the SectionIO unit's type initializer before
 * the class is first used.
 */
namespace GalreTia
{
    using System;
    using Borland.Delphi;
    using System.Reflection;
    using GalreTia.UBSM;
    using GalreTia.UBSM.General;
    using GalreTia.Units;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [global::Borland.Delphi.TUnitNameAttribute("GalreTia.SectionIO")]
    public partial class ESectionLegacyItems
    {
        /// <summary>
        /// These are compile-time constants, so their text is copied into each caller when it is
        /// built. CONCRETECOVER has the same text that TSectionConcreteCover passes to its base
        /// constructor.
        /// </summary>
        public const string INVERTEDT = "InvertedT";
        public const string CONCRETECOVER = "ConcreteCover";
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// The static members receive the object as the explicit Self argument in place of this,
        /// and each returns TObjectHelper's answer unchanged.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(hs Self)
        {
            return TObjectHelper.ClassName(((__na21253d601aa31a4612b438b)Self));
        }
        [TMethod(4u)]
        public static bool ClassNameIs(hs Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(((__na21253d601aa31a4612b438b)Self), Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(hs Self)
        {
            return TObjectHelper.ClassParent(((__na21253d601aa31a4612b438b)Self));
        }
        [TMethod(4u)]
        public static Type ClassInfo(hs Self)
        {
            return TObjectHelper.ClassInfo(((__na21253d601aa31a4612b438b)Self));
        }
        [TMethod(4u)]
        public static bool InheritsFrom(hs Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(((__na21253d601aa31a4612b438b)Self), AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(hs Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(((__na21253d601aa31a4612b438b)Self), AName);
        }
        [TMethod(4u)]
        public static string MethodName(hs Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(((__na21253d601aa31a4612b438b)Self), ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// RuntimeHelpers.RunClassConstructor makes sure SectionIO's static constructor has run
        /// before any member here executes. It does nothing if that constructor already ran.
        /// </summary>
        static ESectionLegacyItems()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.SectionIO).TypeHandle);
        }
    }
}
