/*
 * Holds JSON members in a string-keyed dictionary and writes them as a compact JSON object. The
 * indexer returns null for a missing key and adds or replaces a member on assignment. The typed
 * getters, Set and Def all go through the indexer. Set and Def convert C# values through
 * JsonFactory and return the object, so calls can be chained. Members are written in the
 * dictionary's enumeration order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public class JsonObject : JsonValue, IEnumerable<KeyValuePair<string, JsonValue>>
    {
        public Dictionary<string, JsonValue> value = new Dictionary<string, JsonValue>();

        public override String ToString()
        {
            String str = "{";
            bool first = true;

            foreach (var entry in this)
            {
                if (!first) str += ",";

                // The key is written between quotes as it stands, and the value writes its own
                // JSON text.
                str += "\"" + entry.Key + "\":" + entry.Value.ToString();

                first = false;
            }

            str += "}";

            return str;
        }

        public override void build(StringBuilder sb)
        {
            sb.Append("{");
            bool first = true;

            foreach (var entry in this)
            {
                if (!first) sb.Append(",");
                sb.Append("\"" + entry.Key + "\":");
                entry.Value.build(sb);
                first = false;
            }

            sb.Append("}");
        }

        public JsonValue this[String key]
        {
            get
            {
                // A missing key gives null instead of the dictionary's KeyNotFoundException.
                if (!this.value.ContainsKey(key)) return null;
                return value[key];
            }
            set
            {
                // Assigning to an existing key replaces its value.
                this.value[key] = value;
            }
        }

        #region IEnumerable
        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator()
        {
            return value.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        public static implicit operator Dictionary<string, JsonValue> (JsonObject obj)
        {
            return obj.value;
        }

        public string GetString(String name)
        {
            // A missing key gives an empty string. A value that is not a JsonString makes the cast
            // throw.
            return (JsonString)this[name] ?? "";
        }

        public int GetInt(String name)
        {
            // The double is truncated toward zero, so 2.9 gives 2.
            return (int)GetDouble(name);
        }

        public double GetDouble(String name)
        {
            // The key must be present with a JsonNumber value; otherwise the cast or the
            // conversion to double throws.
            return (JsonNumber)this[name];
        }

        public bool GetBool(String name)
        {
            // Same rule as GetDouble, but the value must be a JsonBoolean.
            return (JsonBoolean)this[name];
        }

        public JsonObject Set(String name, JsonSerializable obj)
        {
            // Calls toJSON directly instead of going through JsonFactory.
            this[name] = obj.toJSON();
            return this;
        }

        public JsonObject Set(String name, object obj)
        {
            this[name] = JsonFactory.build(obj);
            return this;
        }

        #region DEF

        public JsonObject Def(String name, int arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, double arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, float arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, String arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, bool arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, object[] arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        public JsonObject Def(String name, JsonValue arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }

        /// <summary>
        /// Used only when no more specific overload fits at compile time; JsonFactory then decides
        /// by runtime type.
        /// </summary>
        public JsonObject Def(String name, object arg)
        {
            this[name] = JsonFactory.build(arg);
            return this;
        }
        #endregion

    }
}
