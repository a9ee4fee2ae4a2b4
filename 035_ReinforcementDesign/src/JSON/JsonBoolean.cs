/*
 * Wraps a bool as a JSON literal and converts back to bool implicitly.
 */
using System;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public class JsonBoolean : JsonValue
    {
        public bool value;

        public JsonBoolean()
        {
            this.value = false;
        }

        public JsonBoolean(bool value)
        {
            this.value = value;
        }

        public override String ToString()
        {
            // bool.ToString gives True or False, so lowering is needed to match the JSON literals
            // true and false.
            return value.ToString().ToLower();
        }

        public override void build(StringBuilder sb)
        {
            sb.Append(this.ToString());
        }

        public static implicit operator bool (JsonBoolean obj)
        {
            return obj.value;
        }
    }
}
