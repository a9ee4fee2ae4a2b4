/*
 * Represents JSON null; ToString and build both write the literal null and neither reads the value
 * field.
 */
using System;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public class JsonNull : JsonValue
    {
        public object value;

        public override String ToString()
        {
            return "null";
        }

        public override void build(StringBuilder sb)
        {
            sb.Append("null");
        }
    }
}
