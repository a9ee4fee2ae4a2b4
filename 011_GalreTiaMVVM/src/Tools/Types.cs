/*
 * Reflection tests of whether a type implements or derives from a given generic definition or
 * interface.
 */
using System;

namespace GalreTia.MVVM.Tools
{
    /// <summary>
    /// Type tests of the NotifyObject families (moved here from 003's Gateway.Client.NotifyObject,
    /// which uses them through a using static directive).
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// Checks the interfaces, then the type itself, then recurses up the base types. For
        /// example, a class deriving from Foo&lt;string&gt; matches Foo&lt;&gt; at the base step.
        /// </summary>
        public static bool IsAssignableToGenericType(Type givenType, Type genericType)
        {
            Type[] interfaceTypes = givenType.GetInterfaces();

            foreach (Type it in interfaceTypes)
            {
                if (it.IsGenericType && it.GetGenericTypeDefinition() == genericType)
                    return true;
            }

            if (givenType.IsGenericType && givenType.GetGenericTypeDefinition() == genericType)
                return true;

            Type baseType = givenType.BaseType;
            if (baseType == null)
                return false;

            return IsAssignableToGenericType(baseType, genericType);
        }
        /// <summary>
        /// Compares exactly, so an open generic interface never matches a closed one.
        /// </summary>
        public static bool ImplementsInterface(Type giventype, Type interfaceType)
        {
            foreach (Type t in giventype.GetInterfaces())
            {
                if (t == interfaceType)
                    return true;
            }
            return false;
        }
    }
}
