/*
 * Culture-aware TryParse wrappers for numbers, dates, time spans, booleans, Guids and enums. Each
 * public method hands a parse delegate to one private helper. That helper returns false with a
 * default result for null text and trims surrounding whitespace before parsing. Number and date
 * formats come from FormatProviders for the chosen culture, which defaults to invariant.
 */
using System;
using System.Globalization;

namespace GalreTia.Text
{
    public static class ParseExtension
    {
        /// <summary>
        /// Has the shape of the framework TryParse methods, so those can be passed directly as
        /// delegates, as bool.TryParse and Guid.TryParse are.
        /// </summary>
        private delegate bool TryParseFunc<T>(string text, out T result);

        public static bool TryParseInt(this string text, out int result, Culture culture = Culture.Invariant)
        {
            // NumberStyles.Integer allows only a sign and surrounding whitespace, so "1,000" and
            // "1.5" both fail.
            return text.TryParse( out result, ( string s, out int r ) => int.TryParse( s, NumberStyles.Integer, FormatProviders.ForNumbers( culture ), out r ) );
        }

        public static bool TryParseLong(this string text, out long result, Culture culture = Culture.Invariant)
        {
            return text.TryParse( out result, ( string s, out long r ) => long.TryParse( s, NumberStyles.Integer, FormatProviders.ForNumbers( culture ), out r ) );
        }

        public static bool TryParseDouble(this string text, out double result, Culture culture = Culture.Invariant)
        {
            // Number combined with AllowExponent accepts group separators, a decimal point and an
            // exponent, so "1,234.5e2" parses to 123450 under the invariant culture.
            return text.TryParse( out result, ( string s, out double r ) => double.TryParse( s, NumberStyles.Number | NumberStyles.AllowExponent, FormatProviders.ForNumbers( culture ), out r ) );
        }

        public static bool TryParseDateTime(this string text, out DateTime result, Culture culture = Culture.Invariant)
        {
            // With DateTimeStyles.None, text without zone information gives a value of
            // DateTimeKind.Unspecified.
            return text.TryParse( out result, ( string s, out DateTime r ) => DateTime.TryParse( s, FormatProviders.ForDateTime( culture ), DateTimeStyles.None, out r ) );
        }

        public static bool TryParseTimeSpan(this string text, out TimeSpan result, Culture culture = Culture.Invariant)
        {
            return text.TryParse( out result, ( string s, out TimeSpan r ) => TimeSpan.TryParse( s, FormatProviders.ForDateTime( culture ), out r ) );
        }

        public static bool TryParseBool(this string text, out bool result)
        {
            return text.TryParse( out result, bool.TryParse );
        }

        public static bool TryParseGuid(this string text, out Guid result)
        {
            return text.TryParse( out result, Guid.TryParse );
        }

        public static bool TryParseEnum<TEnum>(this string text, out TEnum result, bool ignoreCase = false)
            where TEnum : struct, IConvertible, IFormattable
        {
            // The guard checks that TEnum is an enum type before any parsing, since the struct
            // constraints alone still admit types such as int or double.
            Validation.Guard.ValidEnumType<TEnum>();
            return text.TryParse( out result, ( string s, out TEnum convertible ) =>
            {
                // Enum.TryParse also accepts numeric strings, so "42" parses even when no member
                // has the value 42; the checks below decide whether such values count.
                bool isParseSuccesful = Enum.TryParse( s, ignoreCase, out convertible );
                if (!isParseSuccesful)
                {
                    return false;
                }
                // For a Flags enum, any parsed value is accepted, including combinations and
                // undefined numbers.
                if (typeof( TEnum ).IsDefined( typeof(FlagsAttribute), true ))
                {
                    return true;
                }
                else // enumeration without Flag attributes => check if it's a scalar value.
                {
                    // Otherwise the value must equal a declared member, so "42" fails unless some
                    // member has the value 42.
                    return Enum.IsDefined( typeof(TEnum), convertible );
                }
            } );
        }

        private static bool TryParse<T>(this string text, out T result, TryParseFunc<T> func)
        {
            if (text != null)
            {
                // Surrounding whitespace is removed before any parser sees the text.
                return func( text.Trim(), out result ); // trim whitespaces
            }
            // For null text the delegate is never called; the result is the default and the method
            // returns false.
            result = default(T);
            return false;
        }
    }
}
