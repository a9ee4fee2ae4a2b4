/*
 * Orders VCL menu items by caption for non-generic sorting through IComparer, using the current
 * culture's string rules. Compare is the only member with logic. It gives 0, a tie, for any pair
 * that is not two menu items or whose comparison throws. The other methods forward to
 * TObjectHelper, and the static constructor readies the GeneralTools unit.
 */
namespace Galretia
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public partial class MenuItemSorter : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            int result = 0;
            // Both objects must be TMenuItem; a null or any other type on either side skips the
            // comparison and leaves the result at 0.
            if (( x is Borland.Vcl.TMenuItem && y is Borland.Vcl.TMenuItem))
            {
                try
                {
                    // The CompareInfo is looked up from CurrentCulture on every call, so a change
                    // of the thread's culture takes effect on the next comparison.
                    System.Globalization.CompareInfo compareInfo = System.Globalization.CompareInfo.GetCompareInfo(
                        System.Globalization.CultureInfo.CurrentCulture.Name);
                    // StringSort makes hyphens and apostrophes count as ordinary symbols in the
                    // order rather than as lightly weighted characters. The returned value keeps
                    // CompareInfo's sign.
                    result = compareInfo.Compare(
                        ( x as Borland.Vcl.TMenuItem).Caption, ( y as Borland.Vcl.TMenuItem).Caption,
                        System.Globalization.CompareOptions.StringSort);
                }
                catch (System.Exception ex)
                {
                    // Objects thrown that do not derive from Exception arrive wrapped in
                    // RuntimeWrappedException, so the wrapped object is taken out and the shared
                    // static field holds what was actually thrown.
                    object exceptionObject =
                        ex is System.Runtime.CompilerServices.RuntimeWrappedException ?
                        ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    // The static field holds the exception only while the handler runs and is set
                    // back to null before leaving, so this field keeps no reference after Compare
                    // returns.
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = exceptionObject;
                    // A failed comparison counts as a tie rather than stopping the sort.
                    result = 0;
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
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
        public static string ClassName(MenuItemSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(MenuItemSorter.MetaClass Self,[System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MenuItemSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(MenuItemSorter.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(MenuItemSorter.MetaClass Self, 
            Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MenuItemSorter.MetaClass Self,[System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(MenuItemSorter.MetaClass Self,System.Reflection.MemberInfo ACode)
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
        /// Makes the GeneralTools type initializer run before this class is first used.
        /// </summary>
        static MenuItemSorter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
