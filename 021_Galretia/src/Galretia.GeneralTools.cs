/*
 * Turns the digits in a string into Unicode superscript or subscript digits, copying every other
 * character unchanged. ToSuperScript and ToSubScript each build a fresh digit table through
 * GetSuperScripts or GetSubScripts and pass it to Convert. Convert walks the string once and swaps
 * each character found as a key. No state is kept between calls; the remaining members forward to
 * TObjectHelper, and the static constructor readies the GeneralTools unit.
 */
namespace Galretia
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public partial class TAdvancedScript
    {
        /// <summary>
        /// Builds a new table on every call, mapping the ten ASCII digit chars, boxed as objects,
        /// to their superscript forms. Letters, signs and other characters have no entry.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        internal static System.Collections.Hashtable GetSuperScripts(TAdvancedScript.MetaClass Self)
        {
            System.Collections.Hashtable map = new System.Collections.Hashtable();
            map.Add((object)'0', (object)'⁰');
            map.Add((object)'1', (object)'¹');
            map.Add((object)'2', (object)'²');
            map.Add((object)'3', (object)'³');
            map.Add((object)'4', (object)'⁴');
            map.Add((object)'5', (object)'⁵');
            map.Add((object)'6', (object)'⁶');
            map.Add((object)'7', (object)'⁷');
            map.Add((object)'8', (object)'⁸');
            map.Add((object)'9', (object)'⁹');
            return map;
        }

        /// <summary>
        /// Same shape as GetSuperScripts, with subscript digits as values.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        internal static System.Collections.Hashtable GetSubScripts(TAdvancedScript.MetaClass Self)
        {
            System.Collections.Hashtable map = new System.Collections.Hashtable();
            map.Add((object)'0', (object)'₀');
            map.Add((object)'1', (object)'₁');
            map.Add((object)'2', (object)'₂');
            map.Add((object)'3', (object)'₃');
            map.Add((object)'4', (object)'₄');
            map.Add((object)'5', (object)'₅');
            map.Add((object)'6', (object)'₆');
            map.Add((object)'7', (object)'₇');
            map.Add((object)'8', (object)'₈');
            map.Add((object)'9', (object)'₉');
            return map;
        }

        /// <summary>
        /// Walks value with a 1-based index, reading value[index - 1]. For each character it
        /// appends either its table value or the character itself, each passed through the
        /// char-to-string helper. A null or empty value skips the loop and returns an empty string.
        /// Lookups work because a boxed char key equals another boxed char of the same value, so
        /// value[index - 1] finds the entries added as (object)'2'.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        internal static string Convert(TAdvancedScript.MetaClass Self, string value, System.Collections.Hashtable dict)
        {
            int index, limit;
            string result = "";
            int start = 1;
            limit = (null == value) ? 0 : value.Length;
            index = start;
            if (limit >= index)
            {
                // limit is raised by one so the do-while stops right after the last character.
                limit++;
                do
                {
                    string piece;
                    if (dict.Contains((object)value[index - 1]))
                    {
                        // The stored value is unboxed back to char before conversion, so any dict
                        // passed in must hold chars as values.
                        piece = Borland.Delphi.Units.System.__n52585a4b315c98648166f32b((char)dict[(object)value[index - 1]]);
                    }
                    else
                    {
                        piece = Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(value[index - 1]);
                    };
                    result += piece;
                    index++;
                } while (index != limit);
            };
            return result;
        }

        /// <summary>
        /// Example: "x2" becomes "x²" and "m-3" becomes "m-³", since '-' has no entry and is copied
        /// as is.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ToSuperScript(TAdvancedScript.MetaClass Self, string value)
        {
            string result = (string)Galretia.TAdvancedScript.Convert(
                Self, value, Galretia.TAdvancedScript.GetSuperScripts(Self));
            return result;
        }

        /// <summary>
        /// Example: "H2O" becomes "H₂O"; only digits change.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ToSubScript(TAdvancedScript.MetaClass Self, string value)
        {
            string result = (string)Galretia.TAdvancedScript.Convert(
                Self, value, Galretia.TAdvancedScript.GetSubScripts(Self));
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

        /// <summary>
        /// Like every class-level member here, it receives the metaclass as Self and forwards it to
        /// TObjectHelper, cast to the helper's class-reference type.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TAdvancedScript.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TAdvancedScript.MetaClass Self,[System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TAdvancedScript.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TAdvancedScript.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TAdvancedScript.MetaClass Self, 
            Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TAdvancedScript.MetaClass Self,[System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TAdvancedScript.MetaClass Self,System.Reflection.MemberInfo ACode)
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
        /// Makes the GeneralTools type initializer run before any member of TAdvancedScript is
        /// first used.
        /// </summary>
        static TAdvancedScript()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
