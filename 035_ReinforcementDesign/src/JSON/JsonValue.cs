/*
 * Base class of the JSON values, each of which supplies its JSON text through ToString and build.
 * save writes that text to a file numbered by a shared static counter.
 */
using System;
using System.IO;
using System.Text;

namespace ReinforcementDesign.JSON
{
    public abstract class JsonValue
    {
        private static int count = 0;
        public abstract override String ToString();
        public abstract void build(StringBuilder sb);

        public void save()
        {
            File.WriteAllText(@"C:\users\evtalin\desktop\file_" + count++ + ".json", this.ToString(), Encoding.UTF8);
        }

    }
}
