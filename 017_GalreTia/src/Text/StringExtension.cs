/*
 * String helpers for repetition, slicing counted from the end, removing given prefixes or
 * suffixes, and changing the case of the first character. The two removal methods share one
 * private path: a null guard on the text, then each target applied in turn to the result of the
 * previous one.
 */
using System;

namespace GalreTia.Text
{
    public static class StringExtension
    {
        public static string Repeat(this string text, int times)
        {
            Validation.Guard.ArgumentNotNull( text, nameof(text) );
            // times must be zero or more; 0 gives an empty string and 1 returns the same instance.
            Validation.Guard.ArgumentInRange( times, nameof(times), x => x >= 0 );
            switch (times)
            {
                case 0:
                    return string.Empty;
                case 1:
                    return text;
            }
            string total = text;
            // Concatenates in a loop, building a new string on each pass; "ab" with 3 gives
            // "ababab".
            for (int i = 1; i < times; i++)
            {
                total += text;
            }
            return total;
        }

        /// <returns>text[0..(text.Length-index)]</returns>
        public static string SubstringFromEnd(this string text, int index)
        {
            // Drops index characters from the end, so "hello" with 2 gives "hel". An index equal
            // to the length gives an empty string, and a larger index fails the length check.
            Validation.Guard.ArgumentNotNull( text, nameof(text));
            Validation.Guard.ArgumentInRange( index, nameof(index), x => x >= 0 );
            if (index == 0)
            {
                return text;
            }
            int length = text.Length - index;
            Validation.Guard.Variable( length, nameof(length), x => x >= 0 );
            return text.Substring( 0, length );
        }

        /// <returns>text[(text.Length-index-length)..(text.Length-index)]</returns>
        public static string SubstringFromEnd(this string text, int index, int length)
        {
            Validation.Guard.ArgumentNotNull( text, nameof(text));
            int textLength = text.Length;
            // index must lie inside the text, and index plus length must not reach past its start.
            // For example "hello" with index 1 and length 2 starts at 5 - 1 - 2 = 2 and gives
            // "ll". With empty text every call fails, because index must be below zero.
            Validation.Guard.ArgumentInRange( index, nameof(index), x => x >= 0 && index < textLength );
            Validation.Guard.Variable( length, nameof(length), x => x >= 0 && (index + x) <= textLength );
            if (length == 0)
            {
                return string.Empty;
            }
            return text.Substring( textLength - index - length, length );
        }

        private static bool HasItems(this string[] values)
        {
            return values != null && values.Length > 0;
        }

        private static string RemoveAtBeginOrAtEnd(this string text, bool isBeginOrEnd, string targetString)
        {
            // A null or empty target leaves the text unchanged, and each call removes at most one
            // occurrence.
            if (string.IsNullOrEmpty( targetString ))
            {
                return text;
            }
            string result = text;
            // StartsWith and EndsWith with a string argument compare using the current culture.
            if (isBeginOrEnd && result.StartsWith( targetString ))
            {
                return result.Substring( targetString.Length );
            }
            else if (!isBeginOrEnd && result.EndsWith( targetString ))
            {
                return result.Substring( 0, result.Length - targetString.Length );
            }
            return text;
        }

        private static string RemoveBeginOrEndSubString(this string text, bool isBeginOrEnd, params string[] targetStrings)
        {
            Validation.Guard.ArgumentNotNull( text, nameof(text));
            // A null or empty target list returns the text unchanged.
            if (!targetStrings.HasItems())
            {
                return text;
            }
            string subString = text;
            // Targets apply in sequence to the running result, so their order matters. From the
            // end, "abc" with "c" then "b" gives "a", while "b" then "c" gives "ab".
            Array.ForEach( targetStrings, x => subString = subString.RemoveAtBeginOrAtEnd( isBeginOrEnd, x ) );
            return subString;
        }

        public static string RemoveFromBegin(this string text, params string[] targetStrings)
        {
            return text.RemoveBeginOrEndSubString( isBeginOrEnd: true, targetStrings: targetStrings );
        }

        public static string RemoveFromEnd(this string text, params string[] targetStrings)
        {
            return text.RemoveBeginOrEndSubString( isBeginOrEnd: false, targetStrings: targetStrings );
        }

        public static string FirstToUpperInvariant(this string text)
        {
            // Only the first character changes, using invariant casing rules; null and empty
            // strings pass through, and "hello" becomes "Hello".
            return string.IsNullOrEmpty( text ) ? text : text.Substring( 0, 1 ).ToUpperInvariant() + text.Substring( 1 );
        }

        public static string FirstToLowerInvariant(this string text)
        {
            // Mirrors the method above in lower case, so "Hello" becomes "hello".
            return string.IsNullOrEmpty( text ) ? text : text.Substring( 0, 1 ).ToLowerInvariant() + text.Substring( 1 );
        }
    }
}
