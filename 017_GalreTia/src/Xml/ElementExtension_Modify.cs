/*
 * Replaces an element's content with the text of a typed value, using the same converters as the
 * ToXElement overloads; the generic Update runs the converter and passes the string to SetValue.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GalreTia.Convert;
using GalreTia.Text;
using GalreTia.Validation;

namespace GalreTia.Xml {
	public static partial class ElementExtension {
		#region Modify Value
		public static void Update<TValue>(this XElement element, TValue value, Func<TValue, string> valueToContent) {
			// When element is null the whole call is skipped, including the converter; otherwise
			// SetValue removes all child nodes and leaves only the text.
			element?.SetValue(valueToContent(value));
		}

		public static void Update(this XElement element, int value) => element.Update(value, XmlConvert.ToString);

		public static void Update(this XElement element, long value) => element.Update(value, XmlConvert.ToString);

		public static void Update(this XElement element, double value) => element.Update(value, XmlConvert.ToString);

		/// <summary>
		/// The value goes through Round with decimals before XmlConvert formats it.
		/// </summary>
		public static void Update(this XElement element, double value, int decimals) 
			=> element.Update(value.Round(decimals), XmlConvert.ToString);

		public static void Update(this XElement element, string value) => element.Update(value, s => s ?? string.Empty);

		public static void Update(this XElement element, bool value) => element.Update(value, ConvertToStringExtension.ConvertToString);

		public static void Update(this XElement element, Guid value) => element.Update(value, XmlConvert.ToString);

		public static void Update(this XElement element, DateTime value) => element.Update(value, dt => XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind));

		public static void Update(this XElement element, TimeSpan value) => element.Update(value, XmlConvert.ToString);

		/// <summary>
		/// Structs without a dedicated overload, such as decimal, bind here and throw in
		/// ValidEnumType.
		/// </summary>
		public static void Update<TEnum>(this XElement element, TEnum value)
			where TEnum : struct, IConvertible, IFormattable 
		{
			Guard.ValidEnumType<TEnum>();
			element.Update(value, e => e.ToString());
		}
		#endregion
	}
}
