/*
 * Formats only when formatting is enabled and arguments exist; otherwise the text, including any
 * literal braces, is returned unchanged.
 */
using GalreTia.Linq;

namespace GalreTia.Instrumentation
{
    internal static class Tools
    {
        public static string FormatIfTrue(this string input, bool format, params object[] args)
        {
            if (format && !args.IsNullOrEmpty())
            {
                return string.Format(input, args);
            }

            return input;
        }
    }
}
