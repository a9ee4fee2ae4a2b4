/*
 * Converts typed .NET values to XML attribute text and back. Writing goes through one generic
 * builder per operation: ToXAttribute makes a standalone attribute, while AddAttribute and
 * UpdateAttribute set a value on an XElement and differ only in whether the attribute must be
 * absent or present first. Reading starts from Get, which maps a missing attribute to the type's
 * default. The OrDefault variants substitute a caller default for a missing attribute, and the Try
 * variants wrap the plain getters in a catch-all. Each typed overload only picks the converter,
 * mostly XmlConvert, so the writers and readers use matching text forms.
 */
namespace GalreTia.Xml
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using GalreTia.Convert;
    using GalreTia.Text;
    using GalreTia.Validation;
    using System.Xml;
    using System.Xml.Linq;
    
    /// <summary>
    /// Stateless static extension class; every typed overload forwards to one of the generic
    /// helpers and only chooses the converter.
    /// </summary>
    public static class AttributeExtension
    {
        #region Generic Method
        /// <summary>
        /// The converter alone decides the attribute text, so supporting a new value type only
        /// needs an overload that supplies its converter.
        /// </summary>
        public static XAttribute ToXAttribute<T>(this String name, T value, Func<T, String> valueToContent)
        {
            var val = valueToContent(value);
            return new XAttribute(name, val);
        }
        #endregion

        #region Methodes to convert into XAttribute
        #region Number
        /// <summary>
        /// XmlConvert formats culture-invariantly, so the text does not depend on the current
        /// thread culture and GetInt reads it back anywhere.
        /// </summary>
        public static XAttribute ToXAttribute(this String name, Int32 value)
        {
            return name.ToXAttribute(value, XmlConvert.ToString);
        }

        public static XAttribute ToXAttribute(this String name, Int64 value)
        {
            return name.ToXAttribute(value, XmlConvert.ToString);
        }

        public static XAttribute ToXAttribute(this String name, Double value)
        {
            return name.ToXAttribute(value, XmlConvert.ToString);
        }

        /// <summary>
        /// The value is passed through the Round extension before formatting, so the attribute
        /// holds the rounded number and the unrounded value is lost.
        /// </summary>
        public static XAttribute ToXAttribute(this String name, Double value, Int32 decimals)
        {
            value = value.Round(decimals);
            return name.ToXAttribute(value, XmlConvert.ToString);
        }
        #endregion

        #region String
        /// <summary>
        /// A null string is written as an empty attribute value instead of being handed to
        /// XAttribute as null.
        /// </summary>
        public static XAttribute ToXAttribute(this String name, String value)
        {
            return name.ToXAttribute(value, s => s ?? String.Empty);
        }

        /// <summary>
        /// The text comes from ConvertToString, the same source GetBool compares against, so a
        /// value written here reads back unchanged.
        /// </summary>
        public static XAttribute ToXAttribute(this String name, Boolean value)
        {
            return name.ToXAttribute(value, ConvertToStringExtension.ConvertToString);
        }
        #endregion

        #region Other Objects
        public static XAttribute ToXAttribute(this String name, Guid value)
        {
            return name.ToXAttribute(value, XmlConvert.ToString);
        }

        /// <summary>
        /// RoundtripKind keeps the DateTime Kind in the text: UTC values gain a trailing "Z", local
        /// values an offset, unspecified values neither; GetDateTime parses with the same mode.
        /// </summary>
        public static XAttribute ToXAttribute(this String name, DateTime value)
        {
            return name.ToXAttribute(value, dt => XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind));
        }

        /// <summary>
        /// XmlConvert writes a TimeSpan as an ISO 8601 duration, so 90 minutes becomes "PT1H30M"
        /// rather than "01:30:00".
        /// </summary>
        public static XAttribute ToXAttribute(this String name, TimeSpan value)
        {
            return name.ToXAttribute(value, XmlConvert.ToString);
        }
        #endregion

        #region Enums
        /// <summary>
        /// The generic constraints admit any struct implementing both interfaces, so
        /// Guard.ValidEnumType checks TEnum at run time first; the value is then written with
        /// Enum.ToString, e.g. DayOfWeek.Monday becomes "Monday".
        /// </summary>
        public static XAttribute ToXAttribute<TEnum>(this String name, TEnum value) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return name.ToXAttribute(value, v => v.ToString());
        }
        #endregion
        #endregion

        #region Methodes to convert into Objects
        #region Generic Methods
        /// <summary>
        /// A null attribute yields default(T) without calling the parser, so a missing attribute
        /// reads as 0, false, Guid.Empty or null; a present attribute is always parsed and parse
        /// errors propagate to the caller.
        /// </summary>
        private static T Get<T>(this XAttribute element, Func<String, T> getValue)
        {
            return element != null ? getValue(element.Value) : default(T);
        }
        #endregion

        #region Number
        /// <summary>
        /// Non-numeric text throws FormatException and values beyond the Int32 range throw
        /// OverflowException from XmlConvert; a missing attribute returns 0.
        /// </summary>
        public static Int32 GetInt(this XAttribute element)
        {
            return element.Get(XmlConvert.ToInt32);
        }

        public static Int64 GetLong(this XAttribute element)
        {
            return element.Get(XmlConvert.ToInt64);
        }

        public static Double GetDouble(this XAttribute element)
        {
            return element.Get(XmlConvert.ToDouble);
        }
        #endregion

        #region String
        /// <summary>
        /// A missing attribute returns null, not the empty string: the empty-string fallback
        /// applies only to the content of a present attribute.
        /// </summary>
        public static String GetString(this XAttribute element)
        {
            return element.Get(s => s ?? String.Empty);
        }

        /// <summary>
        /// A missing attribute returns false through Get, indistinguishable from a stored false.
        /// </summary>
        public static Boolean GetBool(this XAttribute element)
        {
            return element.Get(s =>
            {
                // Surrounding whitespace is trimmed first, so padded text still matches.
                String str = s.Trim();

                // Case is ignored, but only the two spellings ConvertToString produces for true
                // and false are accepted; any other text, including an empty value, falls through
                // to the FormatException.
                if (str.EqualsIgnoreCase(ConvertToStringExtension.ConvertToString(true)))
                {
                    return true;
                }

                if (str.EqualsIgnoreCase(ConvertToStringExtension.ConvertToString(false)))
                {
                    return false;
                }

                throw new FormatException("Unable to convert to boolean");
            });
        }
        #endregion

        #region Other Objects
        public static Guid GetGuid(this XAttribute element)
        {
            return element.Get(XmlConvert.ToGuid);
        }

        /// <summary>
        /// Parses with the same RoundtripKind mode the writers use, so the Kind written out is
        /// restored on reading.
        /// </summary>
        public static DateTime GetDateTime(this XAttribute element)
        {
            return element.Get(dt => XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.RoundtripKind));
        }

        public static TimeSpan GetTimeSpan(this XAttribute element)
        {
            return element.Get(XmlConvert.ToTimeSpan);
        }
        #endregion

        #region Enums
        /// <summary>
        /// A missing attribute returns default(TEnum), the member with numeric value 0; text that
        /// TryParseEnum rejects throws InvalidEnumArgumentException rather than FormatException.
        /// </summary>
        public static TEnum GetEnum<TEnum>(this XAttribute element) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return element.Get(s =>
            {
                TEnum value;
                if (s.TryParseEnum<TEnum>(out value, true))
                {
                    return value;
                }

                throw new InvalidEnumArgumentException("Unable to get enum value from given string.");
            });
        }
        #endregion
        #endregion

        #region Methodes to convert XAttributes into Objects without Exceptions with default value
        #region Generic Method
        private static T GetOrDefault<T>(this XAttribute element, Func<XAttribute, T> getter, T @default)
        {
            return element != null ? getter(element) : @default;
        }
        #endregion

        #region Number
        public static Int32 GetIntOrDefault(this XAttribute element, Int32 @default = default(Int32))
        {
            return element.GetOrDefault(GetInt, @default);
        }

        public static Int64 GetLongOrDefault(this XAttribute element, Int64 @default = default(Int64))
        {
            return element.GetOrDefault(GetLong, @default);
        }

        public static Double GetDoubleOrDefault(this XAttribute element, Double @default = default(Double))
        {
            return element.GetOrDefault(GetDouble, @default);
        }
        #endregion

        #region String
        /// <summary>
        /// The parameter's own default is null, so without an argument a missing attribute still
        /// returns null.
        /// </summary>
        public static String GetStringOrDefault(this XAttribute element, String @default = default(String))
        {
            return element.GetOrDefault(GetString, @default);
        }

        public static Boolean GetBoolOrDefault(this XAttribute element, Boolean @default = default(Boolean))
        {
            return element.GetOrDefault(GetBool, @default);
        }
        #endregion

        #region Other Objects
        public static Guid GetGuidOrDefault(this XAttribute element, Guid @default = default(Guid))
        {
            return element.GetOrDefault(GetGuid, @default);
        }

        public static DateTime GetDateTimeOrDefault(this XAttribute element, DateTime @default = default(DateTime))
        {
            return element.GetOrDefault(GetDateTime, @default);
        }

        public static TimeSpan GetTimeSpanOrDefault(this XAttribute element, TimeSpan @default = default(TimeSpan))
        {
            return element.GetOrDefault(GetTimeSpan, @default);
        }
        #endregion

        #region Enums
        /// <summary>
        /// Guard is called here as well because GetOrDefault never invokes GetEnum for a missing
        /// attribute, so without this line a missing attribute would skip the type check.
        /// </summary>
        public static TEnum GetEnumOrDefault<TEnum>(this XAttribute element, TEnum @default = default(TEnum)) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return element.GetOrDefault(GetEnum<TEnum>, @default);
        }
        #endregion
        #endregion

        #region Methodes to convert XAttribute into Objects without Exceptions with bool result
        #region Generic Method
        /// <summary>
        /// Every exception from the getter is swallowed and turned into false with default(TValue).
        /// A null attribute does not throw, because the getters map it to a default, so it returns
        /// true with that default.
        /// </summary>
        private static Boolean TryGet<TValue>(this XAttribute element, Func<XAttribute, TValue> getValue, out TValue value)
        {
            try
            {
                value = getValue(element);
                return true;
            }
            catch
            {
                value = default(TValue);
                return false;
            }
        }
        #endregion

        #region Number
        /// <summary>
        /// Example: "42" gives true and 42, "4.2" gives false and 0, and a missing attribute gives
        /// true and 0.
        /// </summary>
        public static Boolean TryGetInt(this XAttribute element, out Int32 value)
        {
            return element.TryGet(AttributeExtension.GetInt, out value);
        }

        public static Boolean TryGetLong(this XAttribute element, out Int64 value)
        {
            return element.TryGet(AttributeExtension.GetLong, out value);
        }

        public static Boolean TryGetDouble(this XAttribute element, out Double value)
        {
            return element.TryGet(AttributeExtension.GetDouble, out value);
        }
        #endregion

        #region String
        /// <summary>
        /// GetString cannot throw, so this returns true in every case, with null as the value for a
        /// missing attribute.
        /// </summary>
        public static Boolean TryGetString(this XAttribute element, out String value)
        {
            return element.TryGet(AttributeExtension.GetString, out value);
        }

        /// <summary>
        /// Returns false for any text other than the two boolean spellings, since GetBool's
        /// FormatException is caught.
        /// </summary>
        public static Boolean TryGetBool(this XAttribute element, out Boolean value)
        {
            return element.TryGet(AttributeExtension.GetBool, out value);
        }
        #endregion

        #region Other Objects
        public static Boolean TryGetGuid(this XAttribute element, out Guid value)
        {
            return element.TryGet(AttributeExtension.GetGuid, out value);
        }

        public static Boolean TryGetDateTime(this XAttribute element, out DateTime value)
        {
            return element.TryGet(AttributeExtension.GetDateTime, out value);
        }

        public static Boolean TryGetTimeSpan(this XAttribute element, out TimeSpan value)
        {
            return element.TryGet(AttributeExtension.GetTimeSpan, out value);
        }
        #endregion

        #region Enums
        /// <summary>
        /// The Guard call runs outside TryGet's try block, so whatever it does for an unsuitable
        /// TEnum is not turned into a false result.
        /// </summary>
        public static Boolean TryGetEnum<TEnum>(this XAttribute element, out TEnum value) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return element.TryGet(AttributeExtension.GetEnum<TEnum>, out value);
        }
        #endregion
        #endregion

        #region Set XAttribute for Element

        #region Generic Method

        /// <summary>
        /// The existence check runs before the converter, and SetAttributeValue only after it, so a
        /// duplicate name or a throwing converter leaves the element unchanged; the element is
        /// returned for chaining.
        /// </summary>
        public static XElement AddAttribute<TValue>(this XElement element, String attributeName, TValue value, Func<TValue, String> converter)
        {
            if (element.Attribute(attributeName) != null)
            {
                throw new ArgumentException("attribute already exists");
            }
            // The attribute is known to be absent here, so SetAttributeValue creates it rather
            // than overwriting one.
            element.SetAttributeValue(attributeName, converter(value));
            return element;
        }

        #endregion

        #region Number

        public static XElement AddAttribute(this XElement element, String attributeName, Int32 value)
        {
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        public static XElement AddAttribute(this XElement element, String attributeName, Int64 value)
        {
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        public static XElement AddAttribute(this XElement element, String attributeName, Double value)
        {
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        /// <summary>
        /// As with ToXAttribute, the value is rounded by the Round extension before XmlConvert
        /// formats it.
        /// </summary>
        public static XElement AddAttribute(this XElement element, String attributeName, Double value, Int32 decimals)
        {
            value = value.Round(decimals);
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        #endregion

        #region String

        /// <summary>
        /// Mapping null to empty matters here: SetAttributeValue with a null value removes an
        /// attribute instead of adding one, so the call would silently add nothing.
        /// </summary>
        public static XElement AddAttribute(this XElement element, String attributeName, String value)
        {
            return element.AddAttribute(attributeName, value, s => s ?? String.Empty);
        }

        /// <summary>
        /// Uses the same ConvertToString text as the other boolean writers, keeping the value
        /// readable by GetBool.
        /// </summary>
        public static XElement AddAttribute(this XElement element, String attributeName, Boolean value)
        {
            return element.AddAttribute(attributeName, value, ConvertToStringExtension.ConvertToString);
        }

        #endregion

        #region Other Objects

        public static XElement AddAttribute(this XElement element, String attributeName, Guid value)
        {
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        /// <summary>
        /// Same RoundtripKind formatting as ToXAttribute, so the added attribute round-trips
        /// through GetDateTime.
        /// </summary>
        public static XElement AddAttribute(this XElement element, String attributeName, DateTime value)
        {
            return element.AddAttribute(attributeName, value, dt => XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind));
        }

        public static XElement AddAttribute(this XElement element, String attributeName, TimeSpan value)
        {
            return element.AddAttribute(attributeName, value, XmlConvert.ToString);
        }

        #endregion

        #region Enums

        /// <summary>
        /// TEnum is checked by Guard before the existence check, then written with Enum.ToString.
        /// </summary>
        public static XElement AddAttribute<TEnum>(this XElement element, String attributeName, TEnum value) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return element.AddAttribute(attributeName, value, v => v.ToString());
        }

        #endregion
        #endregion

        #region Update XAttribute of Element

        #region Generic Method

        /// <summary>
        /// Mirror of AddAttribute: the attribute must already exist, otherwise ArgumentException is
        /// thrown before the converter runs; the value is replaced in place and the element
        /// returned.
        /// </summary>
        public static XElement UpdateAttribute<TValue>(this XElement element, String attributeName, TValue value, Func<TValue, String> converter)
        {
            if (element.Attribute(attributeName) == null)
            {
                throw new ArgumentException("attribute doesn't exist");
            }
            // Any converter result except null replaces the old value; a null result would remove
            // the attribute.
            element.SetAttributeValue(attributeName, converter(value));
            return element;
        }

        #endregion

        #region Number

        public static XElement UpdateAttribute(this XElement element, String attributeName, Int32 value)
        {
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        public static XElement UpdateAttribute(this XElement element, String attributeName, Int64 value)
        {
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        public static XElement UpdateAttribute(this XElement element, String attributeName, Double value)
        {
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        /// <summary>
        /// The Round extension is applied before formatting, so the stored text reflects the
        /// rounded value.
        /// </summary>
        public static XElement UpdateAttribute(this XElement element, String attributeName, Double value, Int32 decimals)
        {
            value = value.Round(decimals);
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        #endregion

        #region String

        public static XElement UpdateAttribute(this XElement element, String attributeName, String value)
        {
            // Null becomes empty so the attribute the existence check required is kept instead of
            // removed by SetAttributeValue.
            return element.UpdateAttribute(attributeName, value, s => s ?? String.Empty);
        }

        public static XElement UpdateAttribute(this XElement element, String attributeName, Boolean value)
        {
            return element.UpdateAttribute(attributeName, value, ConvertToStringExtension.ConvertToString);
        }

        #endregion

        #region Other Objects

        public static XElement UpdateAttribute(this XElement element, String attributeName, Guid value)
        {
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        /// <summary>
        /// Uses RoundtripKind like every other DateTime writer, so GetDateTime restores the
        /// original Kind.
        /// </summary>
        public static XElement UpdateAttribute(this XElement element, String attributeName, DateTime value)
        {
            return element.UpdateAttribute(attributeName, value, dt => XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind));
        }

        public static XElement UpdateAttribute(this XElement element, String attributeName, TimeSpan value)
        {
            return element.UpdateAttribute(attributeName, value, XmlConvert.ToString);
        }

        #endregion

        #region Enums

        /// <summary>
        /// Guard.ValidEnumType runs before the existence check, so the type check happens even when
        /// the attribute is missing.
        /// </summary>
        public static XElement UpdateAttribute<TEnum>(this XElement element, String attributeName, TEnum value) where TEnum : struct, IConvertible, IFormattable
        {
            Guard.ValidEnumType<TEnum>();
            return element.UpdateAttribute(attributeName, value, v => v.ToString());
        }

        #endregion
        #endregion
    }
}
