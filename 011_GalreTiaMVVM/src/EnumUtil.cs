using System;
using System.Reflection;

namespace GalreTia.MVVM
{
    /// <summary>
    /// This class encaspulates utilities to work with attribute associated with Enum value constants
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// Get the Attribute associated with the specified Enum constant
        /// </summary>
        /// <typeparam name="T">The type of the Attribute to find</typeparam>
        /// <param name="en">the Enum value with associated Attribute</param>
        /// <returns></returns>
        public static T GetAttribute<T>(this System.Enum en) where T : System.Attribute
        {   
            // A value that is not a single named member, such as combined flags, has no matching
            // field and throws NullReferenceException.
            object[] atts = en.GetType().GetField(en.ToString()).GetCustomAttributes(typeof(T), false);
            switch (atts.Length)
            {
                case 0: return null;
                case 1: return (T)atts[0];
                default:
                    // With several attributes, only one of exactly type T is returned; if all of
                    // them are subtypes, the result is null.
                    T res = null;
                    // search for attribute class subtypes
                    for (int i = 0; res == null && i < atts.Length; i++)
                    {
                        if (atts[i].GetType() == typeof(T))
                        { res = (T)atts[i]; }
                    }
                    return res;
            }
        }
    }
}
