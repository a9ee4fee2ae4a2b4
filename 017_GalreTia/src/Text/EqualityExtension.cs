/*
 * Compares strings ignoring case under invariant-culture rules; two null strings count as
 * matching, and a null on only one side gives false.
 */
using System;

namespace GalreTia.Text {
	public static class EqualityExtension {
		public static bool EqualsIgnoreCase(this string text, string other)
			=> string.Equals(text, other, StringComparison.InvariantCultureIgnoreCase);

		public static bool StartsWithIgnoreCase(this string text, string other) {
			if (text == null && other == null)
				return true;
			if (text == null || other == null)
				return false;

			return text.StartsWith(other, StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool EndsWithIgnoreCase(this string text, string other) {
			if (text == null && other == null)
				return true;
			if (text == null || other == null)
				return false;

			return text.EndsWith(other, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
