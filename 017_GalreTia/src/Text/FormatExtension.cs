/*
 * Joins strings with a separator given as a string or a single character, treating a null item
 * array as empty so the result is an empty string, and strips mnemonic ampersands from text.
 */
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Text {
    public static class FormatExtension {
        public static string ToSeparatedString(this string separator, params string[] items)
            => ToSeparatedStringImpl(separator, items);

        public static string ToSeparatedString(this char separator, params string[] items)
            => ToSeparatedStringImpl(new string(separator, 1), items);

        public static string ToSeparatedString(this IEnumerable<string> items, string separator)
            => ToSeparatedStringImpl(separator, items?.ToArray());

        private static string ToSeparatedStringImpl(string separator, string[] items) {
            items = items ?? new string[0];
            return string.Join(separator, items);
        }

        /// <summary>
        /// Every ampersand is removed, so "&amp;&amp;Save" turns into "Save"; null stays null.
        /// </summary>
        public static string RemoveMnemonic(this string text)
            => text?.Replace("&", "");

    }
}
