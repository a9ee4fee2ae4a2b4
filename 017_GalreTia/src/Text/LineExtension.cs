/*
 * Line helpers built on one split rule: CRLF pairs become LF and the text then splits on LF, so a
 * lone CR stays inside a line. Counting, the single-line and multi-line tests, and indentation all
 * reuse that split. Indentation rejoins lines with the platform newline. Trimming removes a CRLF
 * or LF ending from the end, either one ending or all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Text
{
    public static class LineExtension
    {
        private const string CarriageReturn = "\r";
        private const string NewLine = "\n";
        private const char NewLineChar = '\n';
        private const string CarriageReturnAndNewLine = "\r\n";

        public static IEnumerable<string> ToLines(this string text)
        {
            // A trailing newline yields a final empty line, so "a\nb\n" gives "a", "b" and "".
            // Null text returns null, not an empty sequence.
            return text?.Replace(CarriageReturnAndNewLine, NewLine).Split( NewLineChar );
        }

        public static int GetNumberOfLines(this string text, bool skipEmpty = false)
        {
            // With skipEmpty false, "a\n" counts 2 lines and empty text counts 1. With skipEmpty
            // true these become 1 and 0.
            return text == null
                ? 0
                : text.ToLines().Count( ln => !skipEmpty || ln.Length > 0 );
        }

        public static bool IsMultipleLines(this string text)
        {
            // Null counts as zero lines, so a null string counts as a single line.
            return text.GetNumberOfLines() > 1;
        }

        public static bool IsSingleLine(this string text)
        {
            return !text.IsMultipleLines();
        }

        public static string Indent(
            this string text,
            string indentationString,
            bool skipEmptyLines = true)
        {
            // Null text yields null, and an empty indentation returns the text as is. Otherwise
            // each line gets the prefix, skipping empty lines by default: "a\n\nb" with "  "
            // becomes "  a", "" and "  b" joined by Environment.NewLine, so the original line
            // endings can change.
            return text == null
                ? null
                : string.IsNullOrEmpty( indentationString )
                    ? text
                    : text
                        .ToLines()
                        .Select( ln => !skipEmptyLines || !string.IsNullOrEmpty( ln ) ? indentationString + ln : ln )
                        .Aggregate( ( total, next ) => total + Environment.NewLine + next );
        }

        public static string TrimNewLineAtEnd(this string text, bool onlyLastEndLine = true)
        {
            if (text == null)
            {
                return null;
            }
            if (text.Length == 0)
            {
                return text;
            }
            // With onlyLastEndLine true, the loop stops after one pass. With false, it repeats
            // while endings keep coming off.
            bool continueToLoop = onlyLastEndLine == false;
            string resultString = text;
            int previousLength = resultString.Length;
            // For "x\r\n\r\n", one pass returns "x\r\n", while looping returns "x".
            do
            {
                resultString = resultString.RemoveFromEnd( CarriageReturnAndNewLine ); 
                int currentLength = resultString.Length;

                // A bare LF is tried only when no CRLF came off. Looping stops once neither ending
                // could be removed.
                if (currentLength == previousLength)
                {
                    resultString = resultString.RemoveFromEnd( NewLine );
                    currentLength = resultString.Length;
                    continueToLoop &= currentLength < previousLength;
                }
                previousLength = currentLength;
            }
            while (previousLength > 0 && continueToLoop);
            return resultString;
        }
    }
}
