/*
 * Holds an ordered list of JSON values and writes it out as a JSON array. Every IList, ICollection
 * and IEnumerable member passes straight through to the public value list, so the array and that
 * list always agree. The Push overloads turn C# values into JSON values through JsonFactory and
 * return the array itself, so calls can be chained. ToString and build give the same compact text,
 * with commas and no spaces. build appends each element to one shared StringBuilder, while
 * ToString joins strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public class JsonArray : JsonValue, IList<JsonValue>
    {
        public List<JsonValue> value = new List<JsonValue>();

        public JsonArray() { }

        /// <summary>
        /// Each element goes through Push(object), because the array's element type is object.
        /// JsonFactory then picks the JSON type from the element's runtime type. Inside this
        /// constructor the parameter hides the value field.
        /// </summary>
        public JsonArray(object[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                Push(value[i]);
            }
        }

        /// <summary>
        /// Example: the elements 1 and "a" give [1,"a"].
        /// </summary>
        public override String ToString()
        {
            String str = "[";
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                if (i > 0) str += ",";
                str += this[i].ToString();
            }
            str += "]";

            return str;
        }


        public override void build(StringBuilder sb)
        {
            sb.Append("[");
            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                if (i > 0) sb.Append(",");
                this[i].build(sb);
            }
            sb.Append("]");
        }

        public double[] ToDoubleArray()
        {
            // Every element must be a JsonNumber, or the cast throws InvalidCastException; a
            // JsonNull element throws too.
            return value.ConvertAll<double>(x => (JsonNumber)x).ToArray();
        }

        public string[] ToStringArray()
        {
            // Gives the raw text of each JsonString, without quotes or escapes.
            return value.ConvertAll<string>(x => (JsonString)x).ToArray();
        }

        public int[] ToIntArray()
        {
            // Goes through double and then truncates toward zero: 3.7 gives 3 and -3.7 gives -3.
            return value.ConvertAll<int>(x => (int)(JsonNumber)x).ToArray();
        }





        #region IList
        public JsonValue this[int index]
        {
            get
            {
                return value[index];
            }
            set
            {
                // Inside the setter, value is the assigned item, so the list field has to be
                // reached through this.
                this.value[index] = value;
            }
        }

        public int IndexOf(JsonValue item)
        {
            return value.IndexOf(item);
        }

        public void Insert(int index, JsonValue item)
        {
            value.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            value.RemoveAt(index);
        }
        #endregion

        #region ICollection
        public void Add(JsonValue item)
        {
            value.Add(item);
        }

        public void Clear()
        {
            value.Clear();
        }


        public bool Contains(JsonValue item)
        {
            return value.Contains(item);
        }

        public void CopyTo(JsonValue[] array, int arrayIndex)
        {
            value.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return value.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(JsonValue item)
        {
            return value.Remove(item);
        }

        #endregion

        #region IEnumerable
        public IEnumerator<JsonValue> GetEnumerator()
        {
            return value.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion


        /// <summary>
        /// Returns the list behind the array, so changes made through it show up in the array.
        /// </summary>
        public static implicit operator List<JsonValue>(JsonArray arr)
        {
            return arr.value;
        }

        public JsonArray Push(byte arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(int arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(double arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(float arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(string arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(bool arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        public JsonArray Push(object[] arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        /// <summary>
        /// A null argument is stored as a JsonNull, not as null.
        /// </summary>
        public JsonArray Push(JsonValue arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }

        /// <summary>
        /// Used only when no more specific overload fits at compile time. The runtime type then
        /// decides, and an unsupported type throws.
        /// </summary>
        public JsonArray Push(object arg)
        {
            this.Add(JsonFactory.build(arg));
            return this;
        }
    }
}
