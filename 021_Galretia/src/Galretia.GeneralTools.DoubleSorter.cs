/*
 * Orders boxed double values for non-generic sorting through IComparer. Two values count as a tie
 * when the CompareReal helper accepts them with a tolerance argument. Compare is the only member
 * with logic; the other methods forward to TObjectHelper. The static constructor makes the
 * GeneralTools unit's type initializer run before the class is first used, and Compare calls that
 * unit's helpers.
 */
namespace Galretia
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public partial class DoubleSorter : System.Collections.IComparer
    {
        /// <summary>
        /// Returns 0 when CompareReal accepts the pair with tolerance 0.000001. Otherwise it
        /// returns 1 when IsGreaterThan accepts x over y with the same tolerance, and -1 in every
        /// other case. CompareReal is checked first, so a pair it accepts is never ranked, even if
        /// IsGreaterThan would also accept it.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result;
            // Both arguments are unboxed as System.Double. A null throws NullReferenceException
            // and a boxed int or float throws InvalidCastException, so the collection being sorted
            // must hold only doubles.
            if (
                Galretia.Units.GeneralTools.CompareReal((double)(System.Double)x, (double)(System.Double)y, 0.000001))
            {
                result = 0;
            }
            else
            {
                if (
                    Galretia.Units.GeneralTools.IsGreaterThan((double)(System.Double)x, (double)(System.Double)y, 0.000001))
                {
                    result = 1;
                }
                else
                {
                    // Falling through to -1 means x sorts before y for every pair that neither
                    // helper accepts.
                    result = -1;
                };
            };
            return result;
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(DoubleSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(DoubleSorter.MetaClass Self,[System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(DoubleSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(DoubleSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(DoubleSorter.MetaClass Self,
            Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(DoubleSorter.MetaClass Self,[System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(DoubleSorter.MetaClass Self,System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes the GeneralTools type initializer run before Compare first calls CompareReal or
        /// IsGreaterThan.
        /// </summary>
        static DoubleSorter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
