using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ObvaNia.Database
{
    /// <summary>
    /// Lets a BinaryFormatter read only the types that the saved database and structure files hold:
    /// the suite's own types and, of the framework's, primitives, strings and List of admitted types.
    /// Any other type named in the stream stops the read before an object of it is made.
    /// </summary>
    public sealed class SavedTypesBinder : SerializationBinder
    {
        #region Methods
        public override Type BindToType(String assemblyName, String typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAdmitted(type))
                throw new SerializationException("The file holds the type " + typeName + ", which a saved file never holds");
            return type;
        }

        private static bool IsAdmitted(Type type)
        {
            if (type.HasElementType)
                return IsAdmitted(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsAdmitted(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsAdmitted);
            return type.Assembly == typeof(SavedTypesBinder).Assembly || type.IsPrimitive || type == typeof(String) || type == typeof(List<>);
        }
        #endregion
    }
}
