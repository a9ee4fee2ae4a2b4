/*
 * Formats numbers, dates, time spans, booleans and GUIDs as text, using the invariant culture
 * unless told otherwise; FormatProviders maps the Culture argument to a format provider and throws
 * for any Culture value it does not know.
 */
using System;

namespace GalreTia.Text {
	public static class ConvertToStringExtension {
		public static string ConvertToString(this int value, Culture culture = Culture.Invariant)
			=> value.ToString(FormatProviders.ForNumbers(culture));

		public static string ConvertToString(this long value, Culture culture = Culture.Invariant)
			=> value.ToString(FormatProviders.ForNumbers(culture));

		public static string ConvertToString(this double value, Culture culture = Culture.Invariant)
			=> value.ToString(FormatProviders.ForNumbers(culture));

		public static string ConvertToExponentialNotation(this double value, int digitCount, Culture culture = Culture.Invariant) {
			// A digitCount of 0 passes the guard; with 3, 1234.56 formats as 1.235E+003 in the
			// invariant culture.
			Validation.Guard.ArgumentPositive(digitCount, nameof(digitCount));
			return value.ToString($"E{digitCount}", FormatProviders.ForNumbers(culture));
		}

		public static string ConvertToFixedPointNotation(this double value, int digitCount, Culture culture = Culture.Invariant) {
			// With 2, 1234.5 becomes 1234.50; with 0 the value is rounded to a whole number.
			Validation.Guard.ArgumentPositive(digitCount, nameof(digitCount));
			return value.ToString($"F{digitCount}", FormatProviders.ForNumbers(culture));
		}

		public static string ConvertToString(this DateTime value, Culture culture = Culture.Invariant)
			=> value.ToString(FormatProviders.ForDateTime(culture));

		/// <summary>
		/// The round-trip "o" format takes no culture and keeps fractional seconds and the Kind
		/// information.
		/// </summary>
		public static string ConvertToIso8601(this DateTime value) => value.ToString("o");

		public static string ConvertToString(this TimeSpan value, Culture culture = Culture.Invariant)
			=> value.ToString("c", FormatProviders.ForDateTime(culture));

		/// <summary>
		/// Yields bool.TrueString or bool.FalseString, which ElementExtension.GetBool compares
		/// against when reading XML.
		/// </summary>
		public static string ConvertToString(this bool value) => value ? bool.TrueString : bool.FalseString;

		public static string ConvertToString(this Guid value) => value.ToString();
	}
}
