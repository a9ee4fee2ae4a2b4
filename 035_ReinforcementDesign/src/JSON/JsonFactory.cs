/*
 * Turns C# values into JSON values. Overloads for known types are chosen at compile time. Anything
 * typed as object reaches doBuild, which inspects the runtime type and recurses into arrays and
 * other enumerables to build a JsonArray. Types it cannot map raise an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ReinforcementDesign.JSON
{
    public class JsonFactory
    {

        #region PRIMITIVES

        public static JsonValue build(byte arg)
        {
            return new JsonNumber(arg);
        }

        public static JsonValue build(int arg)
        {
            return new JsonNumber(arg);
        }

        public static JsonValue build(double arg)
        {
            return new JsonNumber(arg);
        }

        /// <summary>
        /// The float is widened to double, so 0.1f keeps its float rounding and does not print as
        /// 0.1.
        /// </summary>
        public static JsonValue build(float arg)
        {
            return new JsonNumber(arg);
        }

        public static JsonValue build(string arg)
        {
            return new JsonString(arg);
        }

        public static JsonValue build(bool arg)
        {
            return new JsonBoolean(arg);
        }
        #endregion

        #region SERIALIZABLES

        public static JsonValue build(JsonSerializable obj)
        {
            return obj.toJSON();
        }

        public static JsonValue build(JsonSerializable[] obj)
        {
            return doBuild(obj);
        }
        #endregion

        #region OBJECTS

        public static JsonValue build(object[] arg)
        {
            return doBuild(arg);
        }

        public static JsonValue build(Object arg)
        {
            return doBuild(arg);
        }
        #endregion

        #region OTHERS

        /// <summary>
        /// Null becomes a JsonNull, so this path never stores a bare null in an array or object.
        /// </summary>
        public static JsonValue build(JsonValue arg)
        {
            if (arg == null) return new JsonNull();
            return arg;
        }

        #endregion

        #region BUILD METHODS

        static JsonValue doBuild(JsonSerializable obj)
        {
            return obj.toJSON();
        }

        static JsonValue doBuild(Object obj)
        {
            // An existing JSON value passes through unchanged, before any other check.
            if (obj is JsonValue)
            {
                return obj as JsonValue;
            }

            if (obj == null)
            {
                return new JsonNull();
            }

            System.Type objType = obj.GetType();

            // Only int, byte, double, float, bool and char are mapped here. Other primitives, such
            // as long or short, fall through to the exception.
            if (objType.IsPrimitive)
            {
                if (objType == typeof(int)) return build((int)obj);
                if (objType == typeof(byte)) return build((byte)obj);
                if (objType == typeof(double)) return build((double)obj);
                if (objType == typeof(float)) return build((float)obj);
                if (objType == typeof(bool)) return build((bool)obj);
                // A char becomes a one-character JSON string.
                if (objType == typeof(char)) return build(obj.ToString());
                if (objType == typeof(JsonValue)) return obj as JsonValue;
            }
            else
            {
                if (obj is JsonSerializable) return ((JsonSerializable)obj).toJSON();
                // string is tested before IEnumerable because a string is also enumerable and
                // would otherwise turn into an array of its characters.
                if (objType == typeof(string)) return build((string)obj);
                if (objType.IsArray || obj is IEnumerable)
                {
                    JsonArray arr = new JsonArray();
                    IEnumerable enum_ = obj as IEnumerable;
                    // Each child goes through doBuild, so nested arrays and lists become nested
                    // JsonArrays and null children become JsonNull.
                    foreach (Object child in enum_)
                    {
                        var childEl = doBuild(child);
                        arr.Add(childEl);
                    }
                    return arr;
                }
            }

            throw new System.Exception("Could not convert object to a json value!");
        }
        #endregion

    }
}
