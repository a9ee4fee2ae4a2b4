/*
 * Reflection-based equality helpers and the contracts they dispatch on. IEquatableContent
 * separates full equality from content and critical-content equality. InternalTools.AreEqual and
 * AreEqualContent compare two values by runtime type: doubles within a tolerance, ints and strings
 * exactly, IEquatable or IEquatableContent implementers through their own methods, and List<T>
 * values item by item, ordered or unordered, recursing into nested values. The generic list
 * overloads at the end all funnel into these object versions, and CloneList supplies the list
 * copies used by the Clone methods of AnalysisVisualisation and DisplayOptions.
 */
#region "Using"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
#endregion // "Using"

namespace GalreTia.UBSM
{
    #region "Constants"
    internal static class Version
    {
        public const string COMPANY = "GalreTia";
        public const string COPYRIGHT = "Copyright © GalreTia. All rights reserved.";

        public const string MAJOR = "1";
        public const string MINOR = "1";
    }
    #endregion // "Constants"

    #region "Interfaces"
    /// <summary>
    /// Two levels of equality below Equals, content and critical content, each with a matching
    /// hash. In the classes shown, the object overloads forward to the typed ones only when the
    /// runtime type matches exactly, and otherwise fall back to Equals.
    /// </summary>
    public interface IEquatableContent
    {
        bool HasEqualContent(object other);
        bool HasEqualCriticalContent(object other);
        int GetContentHashCode();
        int GetCriticalContentHashCode();
    }

    /// <summary>
    /// InternalTools.AreEqualContent detects this generic form through ImplementsInterface, so a
    /// class must implement IEquatableContent&lt;T&gt;, not only the non-generic interface, for its
    /// content comparison to be used there.
    /// </summary>
    public interface IEquatableContent<T> : IEquatableContent
    {
        bool HasEqualContent(T other);
        bool HasEqualCriticalContent(T other);
    }

    /// <summary>
    /// ExternalTools.GetStaticHashCode checks for this interface first and returns its result
    /// directly, skipping the byte conversion and the digest.
    /// </summary>
    public interface IHasheable
    {
        int GetStaticHashCode();
    }
    #endregion // "Interfaces"

    internal static class InternalTools
    {
        #region "Static - Comparison"
        /// <summary>
        /// Matches either the exact interface type or, for an open generic such as
        /// IEquatable&lt;&gt;, any closed form of it; for example, a type implementing
        /// IEquatable&lt;AnalysisVisualisation&gt; matches typeof(IEquatable&lt;&gt;). Only
        /// GetInterfaces is searched, so passing a class or struct type as interfaceType returns
        /// false.
        /// </summary>
        public static bool ImplementsInterface(Type giventype, Type interfaceType)
        {
            // This check is apparently sufficient!
            Type[] interfaces = giventype.GetInterfaces();
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i] == interfaceType) { return true; }
                if (interfaces[i].IsGenericType && interfaces[i].GetGenericTypeDefinition() == interfaceType) { return true; }
            }
            return false;
        }

        /// <summary>
        /// True only for a closed List&lt;T&gt;; arrays, other collections and types derived from
        /// List&lt;T&gt; are false, so AreEqual handles them in its later branches.
        /// </summary>
        public static bool IsGenericList(Type giventype)
        {
            bool islist = false;
            if (giventype.IsGenericType && giventype.GetGenericTypeDefinition() == typeof(List<>)) { islist = true; }
            return islist;
        }

        /// <summary>
        /// The returned list is always new. Items are copied through ICloneable.Clone only when T
        /// implements ICloneable; otherwise the new list holds the same references.
        /// </summary>
        public static List<T> CloneList<T>(this List<T> src)
        {
            List<T> output = new List<T>();
            foreach (T item in src)
            {
                if (ImplementsInterface(typeof(T), typeof(ICloneable))) { output.Add((T)((ICloneable)item).Clone()); }
                else { output.Add(item); }
            }
            return output;
        }

        /// <summary>
        /// Absolute tolerance with a strict comparison. For example, 0.1 + 0.2 against 0.3 differs
        /// by about 5.6e-17 and counts as equal, while 1.0 against 1.000000001 differs by just over
        /// 1e-9 and does not. Any two values closer than 1e-9 are equal however small they are, and
        /// NaN is never equal to anything.
        /// </summary>
        public static bool CompareDouble(double val1, double val2, double precision = 1E-9)
        {
            return System.Math.Abs(val1 - val2) < precision;
        }

        /// <summary>
        /// Values of different runtime types are never equal, not even 1 and 1.0. Branch order
        /// matters: double, int and string are tested before IEquatable&lt;&gt;, lists come after
        /// that, and anything else uses Equals. Both arguments must be non-null, because GetType is
        /// called on each.
        /// </summary>
        public static bool AreEqual(object val1, object val2, bool exactListCheck = true)
        {
            if (val1.GetType() == val2.GetType())
            {
                Type type1 = val1.GetType();
                if (type1 == typeof(double))                    { return CompareDouble((double)val1, (double)val2); }
                else if (type1 == typeof(int))                  { return (int)val1 == (int)val2; }
                else if (type1 == typeof(string))               { return string.Compare((string)val1, (string)val2) == 0; }
                else if (ImplementsInterface(type1, typeof(IEquatable<>))) { return val1.Equals(val2); }
                else if (IsGenericList(type1))
                {
                    // Count and Item are read by reflection because T is not known here. Lengths
                    // are compared before any item, so lists of different length fall through both
                    // loops and return false.
                    PropertyInfo countInfo = type1.GetProperty("Count");
                    Int32 count = (Int32)countInfo.GetValue(val1, null);
                    bool output = count == (Int32)countInfo.GetValue(val2, null);
                    int i = 0;
                    if (exactListCheck)
                    {
                        // Ordered mode compares position i with position i. Nested values recurse
                        // with the default ordered check, so lists inside lists are always
                        // compared in order.
                        while (output && i < count)
                        {
                            object[] indices = new object[] { i };
                            object value1 = type1.GetProperty("Item").GetValue(val1, indices);
                            object value2 = type1.GetProperty("Item").GetValue(val2, indices);
                            output = AreEqual(value1, value2);
                            i += 1;
                        }
                    }
                    else
                    {
                        // Unordered mode is a greedy matching. Each item of the first list takes
                        // the first unused equal item of the second, and indices in
                        // usedInSecondList are never reused. This counts duplicates: [a, a]
                        // against [a, b] fails because the second a finds no free match. It costs
                        // up to count × count comparisons, each made through reflection.
                        var usedInSecondList = new List<int>();
                        while (output && i < count)
                        {
                            object[] indices1 = new object[] { i };
                            object value1 = type1.GetProperty("Item").GetValue(val1, indices1);

                            // Check equality of 'value1' from list 1 with all elements from list 2
                            int j = 0;
                            bool isequal = false;
                            while (!isequal && j < count)
                            {
                                // Skipping used indices keeps one item of the second list from
                                // matching two items of the first.
                                if (!usedInSecondList.Contains(j))
                                {
                                    object[] indices2 = new object[] { j };
                                    object value2 = type1.GetProperty("Item").GetValue(val2, indices2);
                                    isequal = AreEqual(value1, value2);
                                    if (isequal) { usedInSecondList.Add(j); }
                                    else { j += 1; }
                                }
                                else { j += 1; }
                            }
                            // One unmatched item ends the comparison. Since the lengths are equal
                            // and each match is unique, getting past every item means every item
                            // of the second list was matched exactly once.
                            if (!isequal) { return false; }
                            i += 1;
                        }
                    }
                    return output;
                }
                else
                {
                    // Remaining types use their own Equals override, or reference equality for
                    // classes that have none.
                    return val1.Equals(val2);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same dispatch as AreEqual with one extra branch: IEquatableContent&lt;&gt; implementers
        /// are compared with HasEqualContent before IEquatable&lt;&gt; is tested. A class
        /// implementing both is therefore compared by content here and by Equals in AreEqual.
        /// Nested list items recurse into AreEqualContent, not AreEqual.
        /// </summary>
        public static bool AreEqualContent(object val1, object val2, bool exactListCheck = true)
        {
            if (val1.GetType() == val2.GetType())
            {
                Type type1 = val1.GetType();
                if (type1 == typeof(double)) { return CompareDouble((double)val1, (double)val2); }
                else if (type1 == typeof(int)) { return (int)val1 == (int)val2; }
                else if (type1 == typeof(string)) { return string.Compare((string)val1, (string)val2) == 0; }
                else if (ImplementsInterface(type1, typeof(IEquatableContent<>))) { return ((IEquatableContent)val1).HasEqualContent((IEquatableContent)val2); }
                else if (ImplementsInterface(type1, typeof(IEquatable<>))) { return val1.Equals(val2); }
                else if (IsGenericList(type1))
                {
                    PropertyInfo countInfo = type1.GetProperty("Count");
                    Int32 count = (Int32)countInfo.GetValue(val1, null);
                    bool output = count == (Int32)countInfo.GetValue(val2, null);
                    int i = 0;
                    if (exactListCheck)
                    {
                        while (output && i < count)
                        {
                            object[] indices = new object[] { i };
                            object value1 = type1.GetProperty("Item").GetValue(val1, indices);
                            object value2 = type1.GetProperty("Item").GetValue(val2, indices);
                            output = AreEqualContent(value1, value2);
                            i += 1;
                        }
                    }
                    else
                    {
                        // As in AreEqual, the unordered path matches greedily and never reuses an
                        // item of the second list.
                        var usedInSecondList = new List<int>();
                        while (output && i < count)
                        {
                            object[] indices1 = new object[] { i };
                            object value1 = type1.GetProperty("Item").GetValue(val1, indices1);

                            // Check equality of 'value1' from list 1 with all elements from list 2
                            int j = 0;
                            bool isequal = false;
                            while (!isequal && j < count)
                            {
                                if (!usedInSecondList.Contains(j))
                                {
                                    object[] indices2 = new object[] { j };
                                    object value2 = type1.GetProperty("Item").GetValue(val2, indices2);
                                    isequal = AreEqualContent(value1, value2);
                                    if (isequal) { usedInSecondList.Add(j); }
                                    else { j += 1; }
                                }
                                else { j += 1; }
                            }
                            if (!isequal) { return false; }
                            i += 1;
                        }
                    }
                    return output;
                }
                else
                {
                    return val1.Equals(val2);
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Casting to object sends the call to the reflection-based overload above, which then
        /// checks the runtime list type; without the cast, the call would resolve to this same
        /// method again.
        /// </summary>
        public static bool AreEqual<T>(this List<T> list1, List<T> list2, bool exactListCheck = true)
        {
            return AreEqual((object)list1, list2, exactListCheck);
        }

        /// <summary>
        /// Same cast for content comparison. The default here is ordered, unlike the IEnumerable
        /// overload below.
        /// </summary>
        public static bool AreEqualContent<T>(this List<T> list1, List<T> list2, bool exactListCheck = true)
        {
            return AreEqualContent((object)list1, list2, exactListCheck);
        }

        /// <summary>
        /// Lists of the same length whose items have, in order, equal critical content; a null list
        /// or item equals only null.
        /// </summary>
        public static bool AreEqualCriticalContent<T>(this List<T> list1, List<T> list2) where T : class, IEquatableContent<T>
        {
            if (list1 == null || list2 == null) return list1 == list2;
            if (list1.Count != list2.Count) return false;
            for (int i = 0; i < list1.Count; i++)
            {
                // A null item matches only a null item at the same index, and item order counts.
                if (list1[i] == null || list2[i] == null)
                {
                    if (list1[i] != list2[i]) return false;
                    continue;
                }
                if (!list1[i].HasEqualCriticalContent(list2[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Lists whose item types may differ, compared item by item in order.
        /// </summary>
        public static bool AreEqual<T1, T2>(IEnumerable<T1> list1, IEnumerable<T2> list2, bool exactListCheck = true)
        {
            // Both sequences are copied into List<object> so that both sides share one runtime
            // type; lists of different element types would otherwise fail the type check at once.
            // The call resolves to the List<T> overload with T = object, which passes on to the
            // object version.
            return AreEqual(list1.Cast<object>().ToList(), list2.Cast<object>().ToList(), exactListCheck);
        }

        /// <summary>
        /// Content form of the above; its callers' lists are marked [IgnoreOrderForContent], so by
        /// default the order of the items does not count.
        /// </summary>
        public static bool AreEqualContent<T1, T2>(IEnumerable<T1> list1, IEnumerable<T2> list2, bool exactListCheck = false)
        {
            return AreEqualContent(list1.Cast<object>().ToList(), list2.Cast<object>().ToList(), exactListCheck);
        }
        #endregion // "Static - Comparison"
    }
}
