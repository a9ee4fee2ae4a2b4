/*
 * Builds XElements from typed values and inserts them next to an existing element. The value
 * overloads each pick a converter and hand it to the generic ToXElement, which runs it once and
 * uses the text as content. Numbers, GUIDs and time spans use XmlConvert's culture-independent XML
 * forms, dates keep their Kind, booleans become True or False, null strings become empty and enums
 * use their member name. The AddSibling overloads build an element the same way and place it
 * before or after self. The Update and getter overloads in the other parts of this class use
 * matching converters.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GalreTia.Convert;
using GalreTia.Linq;
using GalreTia.Text;
using GalreTia.Validation;
using Guard = GalreTia.Validation.Guard;

namespace GalreTia.Xml {
	public static partial class ElementExtension {
		#region Create Element
		public static XElement ToXElement(this string name) => new XElement(name);

		/// <summary>
		/// When IsNullOrEmpty reports the array empty, a bare element is returned; otherwise the
		/// children are copied into an object[] and passed as content, and LINQ to XML clones any
		/// child that already has a parent.
		/// </summary>
		public static XElement ToXElement(this string name, params XElement[] children)
			=> children.IsNullOrEmpty() ? name.ToXElement() : new XElement(name, children.Cast<object>().ToArray());

		/// <summary>
		/// Works like the children overload; two attributes with the same name make the constructor
		/// throw.
		/// </summary>
		public static XElement ToXElement(this string name, params XAttribute[] attributes)
			=> attributes.IsNullOrEmpty() ? name.ToXElement() : new XElement(name, attributes.Cast<object>().ToArray());

		/// <summary>
		/// Runs the converter exactly once; a null result leaves the element empty, because
		/// XElement ignores null content.
		/// </summary>
		public static XElement ToXElement<T>(this string name, T value, Func<T, string> valueToContent)
		{
			var content = valueToContent(value);
			return new XElement(name, content);
		}

		public static XElement ToXElement(this string name, int value) => name.ToXElement(value, XmlConvert.ToString);

		public static XElement ToXElement(this string name, long value) => name.ToXElement(value, XmlConvert.ToString);

		/// <summary>
		/// XmlConvert writes doubles in XML form, for example infinity as INF, whatever the current
		/// culture.
		/// </summary>
		public static XElement ToXElement(this string name, double value) => name.ToXElement(value, XmlConvert.ToString);

		public static XElement ToXElement(this string name, double value, int decimals)
			=> name.ToXElement(value.Round(decimals), XmlConvert.ToString);

		/// <summary>
		/// A null string becomes an empty element, which GetString later reads as empty text rather
		/// than null.
		/// </summary>
		public static XElement ToXElement(this string name, string value) => name.ToXElement(value, s => s ?? string.Empty);

		/// <summary>
		/// Writes True or False, which GetBool compares against ignoring case.
		/// </summary>
		public static XElement ToXElement(this string name, bool value) => name.ToXElement(value, ConvertToStringExtension.ConvertToString);

		public static XElement ToXElement(this string name, Guid value) => name.ToXElement(value, XmlConvert.ToString);

		/// <summary>
		/// RoundtripKind keeps the Kind: a UTC value ends with Z, a local one with its offset, and
		/// an unspecified one with neither.
		/// </summary>
		public static XElement ToXElement(this string name, DateTime value) => name.ToXElement(value, dt => XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind));

		/// <summary>
		/// XmlConvert writes a TimeSpan as an XML duration, so 90 minutes becomes PT1H30M.
		/// </summary>
		public static XElement ToXElement(this string name, TimeSpan value) => name.ToXElement(value, XmlConvert.ToString);

		/// <summary>
		/// Any struct that has no dedicated overload above but meets the constraints, such as
		/// decimal, binds here and makes ValidEnumType throw.
		/// </summary>
		public static XElement ToXElement<TEnum>(this string name, TEnum value)
			where TEnum : struct, IConvertible, IFormattable 
		{
			Guard.ValidEnumType<TEnum>();
			return name.ToXElement(value, v => v.ToString());
		}
		#endregion

		#region Add sibling
		// directly return the sibling, so that further calls can be chained on it
		public static XElement AddSiblingBefore(this XElement self, XElement other) {
			// AddBeforeSelf throws InvalidOperationException when self has no parent; if other
			// already belongs to a tree, a clone is inserted while the original reference is
			// returned.
			self.AddBeforeSelf(other);
			return other;
		}

		public static XElement AddSiblingBefore(this XElement self, string name, int value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, long value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, double value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, double value, int decimals)
			=> self.AddSiblingBefore(name.ToXElement(value, decimals));


		public static XElement AddSiblingBefore(this XElement self, string name, string value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, bool value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, Guid value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, DateTime value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		public static XElement AddSiblingBefore(this XElement self, string name, TimeSpan value)
			=> self.AddSiblingBefore(name.ToXElement(value));


		/// <summary>
		/// The enum check runs before the element is built, so a non-enum struct throws without
		/// touching the tree.
		/// </summary>
		public static XElement AddSiblingBefore<TEnum>(this XElement self, string name, TEnum value)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();
			return self.AddSiblingBefore(name.ToXElement(value));
		}


		// directly return the sibling, so that further calls can be chained on it
		public static XElement AddSiblingAfter(this XElement self, XElement other) {
			// Self must have a parent or InvalidOperationException is thrown; the new element
			// lands directly after self.
			self.AddAfterSelf(other);
			return other;
		}

		public static XElement AddSiblingAfter(this XElement self, string name, int value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, long value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, double value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, double value, int decimals)
			=> self.AddSiblingAfter(name.ToXElement(value, decimals));


		public static XElement AddSiblingAfter(this XElement self, string name, string value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, bool value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, Guid value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, DateTime value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter(this XElement self, string name, TimeSpan value)
			=> self.AddSiblingAfter(name.ToXElement(value));


		public static XElement AddSiblingAfter<TEnum>(this XElement self, string name, TEnum value)
			where TEnum : struct, IConvertible, IFormattable
		{
			Guard.ValidEnumType<TEnum>();
			return self.AddSiblingAfter(name.ToXElement(value));
		}
		#endregion
	}
}
