/*
 * Reads typed values back from an element's text in four layers. Get parses element.Value and
 * throws on a null element or bad text. GetOrDefault returns the default only for a null element.
 * TryGet catches any exception and reports false, and GetValueOrNull turns that false into null.
 * The OrDefault and Try methods wrap the plain getters, and the OrNull methods wrap the Try ones.
 * The last region answers child-element questions without throwing on null, apart from IsEmpty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GalreTia.Text;
using GalreTia.Validation;

namespace GalreTia.Xml {
	public static partial class ElementExtension {
		#region Get (will raise exception if element is null or parsing fails)
		private static T Get<T>(this XElement element, Func<string, T> getValue)
			=> getValue(element.Value);

		public static int GetInt(this XElement element) => element.Get(XmlConvert.ToInt32);

		public static long GetLong(this XElement element) => element.Get(XmlConvert.ToInt64);

		public static double GetDouble(this XElement element) => element.Get(XmlConvert.ToDouble);

		public static string GetString(this XElement element) => element.Get(s => s ?? string.Empty);

		public static bool GetBool(this XElement element) => element.Get(s => {
			// Trims, then compares against bool.TrueString and FalseString ignoring case, so "
			// TRUE " gives true, while the XML forms 1 and 0 throw FormatException.
			var text = s.Trim();

			if (text.EqualsIgnoreCase(ConvertToStringExtension.ConvertToString(true)))
				return true;

			if (text.EqualsIgnoreCase(ConvertToStringExtension.ConvertToString(false)))
				return false;

			throw new FormatException("Unable to convert to boolean");
		});

		public static Guid GetGuid(this XElement element) => element.Get(XmlConvert.ToGuid);

		public static DateTime GetDateTime(this XElement element)
			=> element.Get(dt => XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.RoundtripKind));

		public static TimeSpan GetTimeSpan(this XElement element) => element.Get(XmlConvert.ToTimeSpan);

		public static TEnum GetEnum<TEnum>(this XElement element)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();

			return element.Get(s => {
				// A failed TryParseEnum becomes an InvalidEnumArgumentException, which TryGetEnum
				// and GetEnumOrNull catch.
				if (s.TryParseEnum(out TEnum result, true))
					return result;

				throw new InvalidEnumArgumentException("Unable to get enum value from given string.");
			});
		}
		#endregion

		#region Get or Default
		private static T GetOrDefault<T>(this XElement element, Func<XElement, T> getter, T @default)
			=> element == null ? @default : getter(element);

		public static int GetIntOrDefault(this XElement element, int @default = 0) => element.GetOrDefault(GetInt, @default);

		public static long GetLongOrDefault(this XElement element, long @default = 0) => element.GetOrDefault(GetLong, @default);

		public static double GetDoubleOrDefault(this XElement element, double @default = 0) => element.GetOrDefault(GetDouble, @default);

		public static string GetStringOrDefault(this XElement element, string @default = null) => element.GetOrDefault(GetString, @default);

		public static bool GetBoolOrDefault(this XElement element, bool @default = false) => element.GetOrDefault(GetBool, @default);

		public static Guid GetGuidOrDefault(this XElement element, Guid @default = default) => element.GetOrDefault(GetGuid, @default);

		public static DateTime GetDateTimeOrDefault(this XElement element, DateTime @default = default)
			=> element.GetOrDefault(GetDateTime, @default);

		public static TimeSpan GetTimeSpanOrDefault(this XElement element, TimeSpan @default = default)
			=> element.GetOrDefault(GetTimeSpan, @default);

		public static TEnum GetEnumOrDefault<TEnum>(this XElement element, TEnum @default = default)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();
			return element.GetOrDefault(GetEnum<TEnum>, @default);
		}
		#endregion

		#region TryGet
		/// <summary>
		/// Needed because Func cannot describe an out parameter; GetValueOrNull receives the TryGet
		/// methods through it.
		/// </summary>
		private delegate bool TryGetFunc<T>(XElement element, out T result);

		private static bool TryGet<TValue>(this XElement element, Func<XElement, TValue> getValue, out TValue value) {
			try {
				value = getValue(element);
				return true;
			} catch {
				value = default;
				return false;
			}
		}

		public static bool TryGetInt(this XElement element, out int value) => element.TryGet(GetInt, out value);

		public static bool TryGetLong(this XElement element, out long value) => element.TryGet(GetLong, out value);

		public static bool TryGetDouble(this XElement element, out double value) => element.TryGet(GetDouble, out value);

		public static bool TryGetString(this XElement element, out string value) => element.TryGet(GetString, out value);

		public static bool TryGetBool(this XElement element, out bool value) => element.TryGet(GetBool, out value);

		public static bool TryGetGuid(this XElement element, out Guid value) => element.TryGet(GetGuid, out value);

		public static bool TryGetDateTime(this XElement element, out DateTime value) => element.TryGet(GetDateTime, out value);

		public static bool TryGetTimeSpan(this XElement element, out TimeSpan value) => element.TryGet(GetTimeSpan, out value);

		public static bool TryGetEnum<TEnum>(this XElement element, out TEnum value)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();
			return element.TryGet(GetEnum<TEnum>, out value);
		}
		#endregion

		#region GetValueOrNull
		/// <summary>
		/// False maps to null, so missing and unparsable elements look the same:
		/// &lt;n&gt;12&lt;/n&gt; yields 12, while &lt;n&gt;x&lt;/n&gt; and a null element yield
		/// null.
		/// </summary>
		private static T? GetValueOrNull<T>(this XElement element, TryGetFunc<T> func) where T : struct 
			=> func(element, out var value)
			   ? (T?)value
			   : null;

		public static int? GetIntOrNull(this XElement element) => element.GetValueOrNull<int>(TryGetInt);

		public static long? GetLongOrNull(this XElement element) => element.GetValueOrNull<long>(TryGetLong);

		public static double? GetDoubleOrNull(this XElement element) => element.GetValueOrNull<double>(TryGetDouble);

		public static bool? GetBoolOrNull(this XElement element) => element.GetValueOrNull<bool>(TryGetBool);

		public static Guid? GetGuidOrNull(this XElement element) => element.GetValueOrNull<Guid>(TryGetGuid);

		public static DateTime? GetDateTimeOrNull(this XElement element) => element.GetValueOrNull<DateTime>(TryGetDateTime);

		public static TimeSpan? GetTimeSpanOrNull(this XElement element) => element.GetValueOrNull<TimeSpan>(TryGetTimeSpan);

		public static TEnum? GetEnumOrNull<TEnum>(this XElement element)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();
			return element.GetValueOrNull<TEnum>(TryGetEnum<TEnum>);
		}
		#endregion

		#region Getting created element / child
		public static System.Collections.Generic.IEnumerable<XElement> OrEmpty(this XElement element)
			=> element?.Elements() ?? XElement.EmptySequence;

		/// <summary>
		/// Inside IsNullOrEmpty, element.HasElements is the XElement property, which counts child
		/// elements only, so &lt;a&gt;text&lt;/a&gt; has none.
		/// </summary>
		public static bool HasElements(this XElement element) => !IsNullOrEmpty(element);

		public static bool IsNullOrEmpty(this XElement element) => element == null || !element.HasElements;

		/// <summary>
		/// Unlike IsNullOrEmpty, this dereferences element, so a null element throws
		/// NullReferenceException.
		/// </summary>
		public static bool IsEmpty(this XElement element) => !element.HasElements;

		/// <summary>
		/// Returns null when element is null or has no child elements.
		/// </summary>
		public static XElement FirstOrNull(this XElement element) => !HasElements(element) ? null : element.Elements().First();
		#endregion
	}
}
