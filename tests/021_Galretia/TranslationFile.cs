using System;
using System.IO;
using System.Linq;

namespace Tests.Galretia
{
    /// <summary>The language file TBDTaalBox reads beside the program (none ships with the library): numbered strings "text-N".</summary>
    static class TranslationFile
    {
        static readonly object Lock = new object();

        public static void Ensure()
        {
            lock (Lock)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaalstrBDeclarations.Txt");
                if (File.Exists(path)) return;
                File.WriteAllText(path, string.Concat(new[] { 0, 73, 74, 75, 79, 80, 100, 101 }.Select(n =>
                    "Strings|s" + n + "\tString\t" + string.Join("\t", Enumerable.Repeat("text-" + n, 15)) + "\r\n")));
            }
        }
    }
}
