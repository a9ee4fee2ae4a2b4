/*
 * Turns separator-delimited names into camel or Pascal case. GetParts trims the name, drops one
 * leading underscore and splits on hyphen, underscore and dot. Each public method then recases the
 * first letter of every part and joins the parts with no separator.
 */
using System;
using GalreTia.Linq;

namespace GalreTia.Text {
	public static class CasingExtension {
		private static readonly char[] Separators = { '-', '_', '.' };

		public static string ToCamelCase(this string name) {
			var parts = name.GetParts();
			if (parts.IsNullOrEmpty())
				return name;

			parts[0] = parts[0].FirstToLowerInvariant();
			for (var i = 1;i < parts.Length;++i)
				parts[i] = parts[i].FirstToUpperInvariant();

			return string.Join("", parts);
		}

		public static string ToPascalCase(this string name) {
			var parts = name.GetParts();
			if (parts.IsNullOrEmpty())
				return name;

			for (var i = 0;i < parts.Length;++i)
				parts[i] = parts[i].FirstToUpperInvariant();

			return string.Join("", parts);
		}

		private static string[] GetParts(this string name) {
			name = name?.Trim();

			// Only one underscore is dropped, so "__id" becomes "_id", which splits into an empty
			// first part and "id".
			if (name?.StartsWith("_") == true)
				name = name.Substring(1);

			return name?.Split(Separators);
		}
	}
}
