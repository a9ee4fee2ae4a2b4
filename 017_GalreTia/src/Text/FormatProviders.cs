/*
 * Maps the Culture setting to the invariant or current-thread number and date format info used by
 * the ConvertToString helpers; any other Culture value, such as a cast integer with no member
 * name, throws EnumOutOfRangeException.
 */
using System;
using System.Globalization;
using GalreTia.Validation;

namespace GalreTia.Text {
	internal static class FormatProviders {
		internal static IFormatProvider ForNumbers(Culture culture) {
			switch (culture) {
				case Culture.Invariant:
					return NumberFormatInfo.InvariantInfo;
				case Culture.Current:
					return NumberFormatInfo.CurrentInfo;
				default:
					throw new EnumOutOfRangeException<Culture>(nameof(culture));
			}
		}

		internal static IFormatProvider ForDateTime(Culture culture) {
			switch (culture) {
				case Culture.Invariant:
					return DateTimeFormatInfo.InvariantInfo;
				case Culture.Current:
					return DateTimeFormatInfo.CurrentInfo;
				default:
					throw new EnumOutOfRangeException<Culture>(nameof(culture));
			}
		}
	}
}
