/*
 * Stores every JSON number as a double, with an implicit conversion back to double.
 */
using System;
using System.Text;
using System.Globalization;

namespace ReinforcementDesign.JSON
{
    public class JsonNumber : JsonValue
    {
        public double value;

        public JsonNumber()
        {
            value = 0;
        }

        public JsonNumber(int nr)
        {
            this.value = nr;
        }

        public JsonNumber(double nr)
        {
            this.value = nr;
        }

        public override String ToString()
        {
            // Invariant culture keeps the decimal point a dot whatever the machine's locale, so
            // 1.5 never prints as 1,5.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public override void build(StringBuilder sb)
        {
            sb.Append(this.ToString());
        }

        public static implicit operator double (JsonNumber num)
        {
            return num.value;
        }
    }
}
