/*
 * Holds a string as a JSON value, replacing null with an empty string, and writes it as a quoted
 * JSON string with escapes.
 */
using System;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public class JsonString : JsonValue
    {
        public string value;

        public JsonString()
        {
            this.value = "";
        }

        public JsonString(String str)
        {
            if (str == null) str = "";
            this.value = str;
        }

        public override String ToString()
        {
            // Backslash and quote are escaped, and control characters are written as \u escapes.
            string str = value.Replace("\\", "\\\\");
            // Backslashes are doubled before quotes are escaped; otherwise the backslashes added
            // for quotes would be doubled too. For example, a"b\ becomes a\"b\\.
            str = str.Replace("\"", "\\\"");
            StringBuilder esc = new StringBuilder();
            foreach (char c in str)
            {
                if (c < ' ') esc.Append("\\u").Append(((int)c).ToString("x4"));
                else esc.Append(c);
            }
            return "\"" + esc.ToString() + "\"";

        }

        public override void build(StringBuilder sb)
        {
            sb.Append(this.ToString());
        }

        public static implicit operator string (JsonString str)
        {
            // A null JsonString converts to a null string.
            return str == null ? null : str.value;
        }

    }
}
