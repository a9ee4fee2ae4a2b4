namespace GalreTia.Xml
{
	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using GalreTia.Convert;
    using GalreTia.Linq;
    using GalreTia.Text;
    using GalreTia.Validation;

    using static GalreTia.Xml.ElementExtension;

    /// <summary>
	/// Provides extensions for get and set child elements of <see cref="XElement"/> objects.
	/// </summary>
	public static class ChildElementExtension
    {
		/// <summary>
		/// Adds an <see cref="XElement"/> as a child with the specified name to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="child"></param>
		/// <returns>The added child element.</returns>
		public static XElement AddChild(this XElement parent, XElement child)
		{
			// In LINQ to XML, adding an element that already has a parent adds a copy of it. In
			// that case the returned reference is the original, not the node now placed under this
			// parent.
			parent.Add(child);
			// The argument itself is returned so that calls can be chained on the new child.
			return child;
		}

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name) => parent.AddChild(new XElement(name));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, int value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, long value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, double value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <param name="decimals">The number of decimals used to round the value.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, double value, int decimals) => parent.AddChild(ElementExtension.ToXElement(name, value, decimals));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, string value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, bool value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="id">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, Guid id) => parent.AddChild(ElementExtension.ToXElement(name, id));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, DateTime value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild(this XElement parent, string name, TimeSpan value) => parent.AddChild(ElementExtension.ToXElement(name, value));

		/// <summary>
		/// Creates an <see cref="XElement"/> with the specified name and value, and adds it as a child to another target element.
		/// </summary>
		/// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The name of the child element to add.</param>
		/// <param name="value">The value of the child element to add.</param>
		/// <returns>The newly created and added child element.</returns>
		public static XElement AddChild<TEnum>(this XElement parent, string name, TEnum value)
			where TEnum : struct, IConvertible, IFormattable
		{
			// The enum type is checked before anything is built, so an unsupported type fails
			// without leaving a partial child on the parent.
			Guard.ValidEnumType<TEnum>();
			// The enum value is turned into an element by ToXElement, and the element is then
			// attached to the parent and returned.
			return parent.AddChild(ElementExtension.ToXElement(name, value));
		}

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params int[] values)
			=> parent.AddChildrenImpl<int>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params long[] values)
			=> parent.AddChildrenImpl<long>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params double[] values) 
			=> parent.AddChildrenImpl<double>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <param name="decimals">The number of decimals used to round the values.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, double[] values, int decimals) 
			=> parent.AddChildrenImpl<double>(AddChild, name, values.Select(x => x.Round(decimals)));

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params string[] values) 
			=> parent.AddChildrenImpl<string>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params bool[] values) 
			=> parent.AddChildrenImpl<bool>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="ids">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params Guid[] ids) 
			=> parent.AddChildrenImpl<Guid>(AddChild, name, ids);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params DateTime[] values) 
			=> parent.AddChildrenImpl<DateTime>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren(this XElement parent, string name, params TimeSpan[] values)
			=> parent.AddChildrenImpl<TimeSpan>(AddChild, name, values);

		/// <summary>
		/// Creates multiple <see cref="XElement"/> objects with the specified names and values, and adds them as children to another target element.
		/// </summary>
		/// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
		/// <param name="parent">The target parent element.</param>
		/// <param name="name">The names of the child elements to add.</param>
		/// <param name="values">The values of the child elements to add.</param>
		/// <returns>A sequence of the newly created and added child elements.</returns>
		public static IEnumerable<XElement> AddChildren<TEnum>(this XElement parent, string name, params TEnum[] values)
			where TEnum : struct, IConvertible, IFormattable
		{
			// Checked once for the whole batch, before any child is added.
			Guard.ValidEnumType<TEnum>();
			// The explicit type argument picks the enum overload of AddChild for the delegate.
			// Otherwise overload resolution could not bind a method group to Func<XElement,
			// string, TEnum, XElement>.
			return parent.AddChildrenImpl<TEnum>(AddChild<TEnum>, name, values);
        }

        /// <summary>
        /// Adds one child per value, in the order of the values, all with the same name. A null or
        /// empty sequence adds nothing and yields an empty sequence.
        /// </summary>
        private static IEnumerable<XElement> AddChildrenImpl<T>(this XElement parent, Func<XElement, string, T, XElement> createChild,
            string name, IEnumerable<T> values)
        {
            // The early exit means no element is created and the parent is left untouched.
            if (values.IsNullOrEmpty())
            {
                // Enumerable.Empty gives a shared empty sequence, so nothing is allocated when
                // there are no values.
                return Enumerable.Empty<XElement>();
            }

            // ToList forces every child to be added right now. A lazy Select would add nothing
            // until the caller enumerated it, and would add the children again on each further
            // enumeration.
            return values.Select(value => createChild(parent, name, value)).ToList();
        }

        /// <summary>
        /// Shared core of the strict child readers. A missing child is not checked here: the
        /// converter receives null and its own reaction decides the outcome. XmlConvert parsers
        /// throw ArgumentNullException, the bool readers fail inside Trim with
        /// NullReferenceException, and the string reader turns null into an empty string without
        /// throwing.
        /// </summary>
        private static T GetFromChild<T>(this XElement element, string childName, Func<string, T> getValue)
        {
            // A null parent element is not guarded here and throws before any conversion runs.
            var child = element.Element(childName);
            // Element returns only the first child with this name, so repeated children with the
            // same name are never read past the first.
            return getValue(child?.Value);
        }

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static int GetIntFromChild(this XElement element, string childName) => element.GetFromChild(childName, XmlConvert.ToInt32);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static long GetLongFromChild(this XElement element, string childName) => element.GetFromChild(childName, XmlConvert.ToInt64);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static double GetDoubleFromChild(this XElement element, string childName) => element.GetFromChild(childName, XmlConvert.ToDouble);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static string GetStringFromChild(this XElement element, string childName) => element.GetFromChild(childName, s => s ?? string.Empty);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static bool GetBoolFromChild(this XElement element, string childName)
            => element.GetFromChild(childName, s =>
            {
                // A missing child gives null here, so Trim throws a NullReferenceException. That
                // exception is how this strict reader reports the absence.
                var value = s.Trim();
                // Leading and trailing whitespace is ignored and letter case does not matter. Only
                // text equal to the string forms of true and false produced by ConvertToString is
                // accepted.
                if (value.EqualsIgnoreCase(true.ConvertToString()))
                {
                    // Returned only for text that matches the true form after trimming.
                    return true;
                }

                // Checked after true, and both checks use the same case and whitespace rules, so
                // there is exactly one accepted form for each value.
                if (value.EqualsIgnoreCase(false.ConvertToString()))
                {
                    // Returned only for text that matches the false form after trimming.
                    return false;
                }

                // Any other text, including an empty element, is rejected with a FormatException
                // rather than read as false.
                throw new FormatException("Unable to convert to boolean");
            });

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static Guid GetGuidFromChild(this XElement element, string childName) => element.GetFromChild(childName, XmlConvert.ToGuid);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static DateTime GetDateTimeFromChild(this XElement element, string childName)
            => element.GetFromChild(childName, dt => XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.RoundtripKind));

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static TimeSpan GetTimeSpanFromChild(this XElement element, string childName) => element.GetFromChild(childName, XmlConvert.ToTimeSpan);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <returns>The value of the child element.</returns>
        public static TEnum GetEnumFromChild<TEnum>(this XElement element, string childName)
            where TEnum : struct, IConvertible, IFormattable
        {
            // Parsing ignores letter case. Text that cannot be parsed, or a missing child, raises
            // InvalidEnumArgumentException rather than FormatException. No check is made here that
            // the result is a declared member.
            Guard.ValidEnumType<TEnum>();
            // The throw expression runs inside the lambda, so the exception is raised while the
            // child is being read, after the enum type has already been checked.
            return element.GetFromChild(childName, s => s.TryParseEnum(out TEnum value, true) ? value : throw new InvalidEnumArgumentException("Unable to get enum value from given string."));
        }

        /// <summary>
        /// Shared core of the default-returning child readers. The default covers only a missing
        /// parent or a missing child. A child that exists but holds unparsable text still makes the
        /// getter throw, because nothing here catches it.
        /// </summary>
        private static T GetOrDefaultFromChild<T>(this XElement element, string childName, Func<XElement, T> getter, T @default)
        {
            // The null-conditional lets a null parent element fall back to the default instead of
            // throwing, so optional subtrees can be read without a prior null check.
            var child = element?.Element(childName);
            // An empty child element is present, so it goes to the getter rather than to the
            // default.
            return child == null ? @default : getter(child);
        }

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>0</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static int GetIntOrDefaultFromChild(this XElement element, string childName, int @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetInt, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>0</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static long GetLongOrDefaultFromChild(this XElement element, string childName, long @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetLong, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>0.0</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static double GetDoubleOrDefaultFromChild(this XElement element, string childName, double @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetDouble, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>null</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static string GetStringOrDefaultFromChild(this XElement element, string childName, string? @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetString, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>false</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static bool GetBoolOrDefaultFromChild(this XElement element, string childName, bool @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetBool, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>default</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static Guid GetGuidOrDefaultFromChild(this XElement element, string childName, Guid @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetGuid, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>default</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static DateTime GetDateTimeOrDefaultFromChild(this XElement element, string childName, DateTime @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetDateTime, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>default</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static TimeSpan GetTimeSpanOrDefaultFromChild(this XElement element, string childName, TimeSpan @default = default)
            => element.GetOrDefaultFromChild(childName, ElementExtension.GetTimeSpan, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> child with the specified name. If the child does not exist, a default value is returned.
        /// </summary>
        /// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="default">The default value to return if child element does not exists. default is <c>default</c>.</param>
        /// <returns>If the child element exists, the value of the child element; otherwise, the default value.</returns>
        public static TEnum GetEnumOrDefaultFromChild<TEnum>(this XElement element, string childName, TEnum @default = default)
            where TEnum : struct, IConvertible, IFormattable
        {
            // The type check runs even when the child is absent, so a call with an unsupported
            // type fails whether or not the default would have been returned.
            Guard.ValidEnumType<TEnum>();
            // The default is returned only when the child is missing. A child whose text does not
            // parse as TEnum still throws from the getter.
            return element.GetOrDefaultFromChild(childName, ElementExtension.GetEnum<TEnum>, @default);
        }

        /// <summary>
        /// Shared core of the child Try readers. Every exception from the lookup or the getter is
        /// swallowed and reported as false, with value reset to the type's default. This includes a
        /// null parent element.
        /// </summary>
        private static bool TryGetFromChild<TValue>(this XElement element, string childName, Func<XElement, TValue> getValue, out TValue value)
        {
            // The try also covers a null element, because the call to Element on it throws inside
            // this block.
            try
            {
                // No separate presence check is made here. Whether a missing child ends in false
                // depends only on the getter throwing when it receives null.
                value = getValue(element.Element(childName));
                // True means only that the getter did not throw. For strings this may be an empty
                // value.
                return true;
            }
            catch
            {
                // Callers may rely on value being default whenever false is returned, for example
                // 0, false, Guid.Empty or the zero-valued enum member.
                value = default;
                return false;
            }
        }

        /// <overloads>
        /// Gets the value of a <see cref="XElement"/> child with the specified name.
        /// </overloads>
        /// 
        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetIntFromChild(this XElement element, string childName, out int value)
            => element.TryGetFromChild(childName, ElementExtension.GetInt, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetLongFromChild(this XElement element, string childName, out long value)
            => element.TryGetFromChild(childName, ElementExtension.GetLong, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetDoubleFromChild(this XElement element, string childName, out double value)
            => element.TryGetFromChild(childName, ElementExtension.GetDouble, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetStringFromChild(this XElement element, string childName, out string value)
            => element.TryGetFromChild(childName, ElementExtension.GetString, out value)!;

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetBoolFromChild(this XElement element, string childName, out bool value)
            => element.TryGetFromChild(childName, ElementExtension.GetBool, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetGuidFromChild(this XElement element, string childName, out Guid value)
            => element.TryGetFromChild(childName, ElementExtension.GetGuid, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetDateTimeFromChild(this XElement element, string childName, out DateTime value)
            => element.TryGetFromChild(childName, ElementExtension.GetDateTime, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetTimeSpanFromChild(this XElement element, string childName, out TimeSpan value)
            => element.TryGetFromChild(childName, ElementExtension.GetTimeSpan, out value);

        /// <summary>
        /// Gets the value of a child element with the specified name.
        /// </summary>
        /// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
        /// <param name="element">The parent element.</param>
        /// <param name="childName">The name of the child element to get its value from.</param>
        /// <param name="value">The value of the child element, if the child element was parsed successfully; otherwise, default value.</param>
        /// <param name="validateIsDefined">If <c>true</c>, validates that the value of child element is defined within the enum; otherwise, does not validate.</param>
        /// <returns><c>true</c> if the child element was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetEnumFromChild<TEnum>(this XElement element, string childName, out TEnum value, bool validateIsDefined = true)
            where TEnum : struct, IConvertible, IFormattable
        {
            // The type check sits outside the Try core, so an unsupported enum type still throws
            // instead of returning false.
            Guard.ValidEnumType<TEnum>();

            // A missing child, a null parent or unparsable text all end here as false with a
            // zero-valued enum.
            if (!element.TryGetFromChild(childName, ElementExtension.GetEnum<TEnum>, out value))
            {
                // An early return keeps the membership check from running on a value that was
                // never parsed.
                return false;
            }

            // With validation on, a value that parses but matches no declared member is refused.
            // This includes a combination of flag values that has no single named member. With
            // validation off, such a value is passed on unchanged.
            if (!validateIsDefined || typeof(TEnum).IsEnumDefined(value))
            {
                // Reached when validation is off or the value has a declared member. Value holds
                // the parsed enum.
                return true;
            }

            // The parsed but undefined value is cleared, so a false result never carries a partly
            // valid enum back to the caller.
            value = default;
            return false;
        }

        /// <summary>
        /// Shared core of the strict attribute readers. A missing attribute passes null to the
        /// converter, which then decides whether to throw or, for strings, to return an empty
        /// string.
        /// </summary>
        private static T GetFromAttribute<T>(this XElement element, string attributeName, Func<string, T> getValue)
        {
            // A null element is not guarded here and throws before any conversion runs.
            var attribute = element.Attribute(attributeName);
            // Attribute lookup matches the full name, so an attribute in another namespace with
            // the same local name is not found by a plain string name.
            return getValue(attribute?.Value);
        }

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static int GetIntFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, XmlConvert.ToInt32);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static long GetLongFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, XmlConvert.ToInt64);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static double GetDoubleFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, XmlConvert.ToDouble);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static string GetStringFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, s => s ?? string.Empty);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static bool GetBoolFromAttribute(this XElement element, string attributeName)
            => element.GetFromAttribute(attributeName, s =>
            {
                // A missing attribute makes Trim throw a NullReferenceException. That is the
                // failure path for absence in this reader.
                var value = s.Trim();
                // Whitespace around the text and letter case are ignored. Only the ConvertToString
                // forms of true and false are accepted.
                if (value.EqualsIgnoreCase(true.ConvertToString()))
                {
                    // Returned only for text that matches the true form after trimming.
                    return true;
                }

                // Same rules as the true check, so each boolean value has exactly one accepted
                // spelling apart from case and surrounding whitespace.
                if (value.EqualsIgnoreCase(false.ConvertToString()))
                {
                    // Returned only for text that matches the false form after trimming.
                    return false;
                }

                // All other text, including an empty attribute, raises a FormatException rather
                // than giving false.
                throw new FormatException("Unable to convert to boolean");
            });

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static Guid GetGuidFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, XmlConvert.ToGuid);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static DateTime GetDateTimeFromAttribute(this XElement element, string attributeName)
            => element.GetFromAttribute(attributeName, dt => XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.RoundtripKind));

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static TimeSpan GetTimeSpanFromAttribute(this XElement element, string attributeName) => element.GetFromAttribute(attributeName, XmlConvert.ToTimeSpan);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, an exception will be thrown.
        /// </summary>
        /// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
        /// <param name="element">The element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <returns>The value of the attribute.</returns>
        public static TEnum GetEnumFromAttribute<TEnum>(this XElement element, string attributeName)
            where TEnum : struct, IConvertible, IFormattable
        {
            // The enum type is validated before the attribute is read, so a bad type fails first
            // even if the attribute is missing.
            Guard.ValidEnumType<TEnum>();
            // Case-insensitive parse. Failure or absence raises InvalidEnumArgumentException, and
            // a parsed value is not checked for membership.
            return element.GetFromAttribute(attributeName, s => s.TryParseEnum(out TEnum value, true) ? value : throw new InvalidEnumArgumentException("Unable to get enum value from given string."));
        }

        /// <summary>
        /// Shared core of the default-returning attribute readers. Only a null element or a missing
        /// attribute gives the default. An attribute that is present but malformed still throws
        /// from the getter.
        /// </summary>
        private static T GetOrDefaultFromAttribute<T>(this XElement element, string attributeName, Func<XAttribute, T> getter, T @default)
        {
            // The null-conditional lets a null element fall back to the default without throwing.
            var attribute = element?.Attribute(attributeName);
            // An attribute with an empty value is present, so it goes to the getter rather than to
            // the default.
            return attribute == null ? @default : getter(attribute);
        }

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>0</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static int GetIntOrDefaultFromAttribute(this XElement element, string attributeName, int @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetInt, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>0</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static long GetLongOrDefaultFromAttribute(this XElement element, string attributeName, long @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetLong, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>0.0</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static double GetDoubleOrDefaultFromAttribute(this XElement element, string attributeName, double @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetDouble, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>null</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static string GetStringOrDefaultFromAttribute(this XElement element, string attributeName, string? @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetString, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>false</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static bool GetBoolOrDefaultFromAttribute(this XElement element, string attributeName, bool @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetBool, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>default</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static Guid GetGuidOrDefaultFromAttribute(this XElement element, string attributeName, Guid @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetGuid, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>default</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static DateTime GetDateTimeOrDefaultFromAttribute(this XElement element, string attributeName, DateTime @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetDateTime, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>default</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static TimeSpan GetTimeSpanOrDefaultFromAttribute(this XElement element, string attributeName, TimeSpan @default = default)
            => element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetTimeSpan, @default);

        /// <summary>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name. If the attribute does not exist, a default value is returned.
        /// </summary>
        /// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="default">The default value to return if attribute does not exists. default is <c>default</c>.</param>
        /// <returns>If the attribute exists, the value of the attribute; otherwise, the default value.</returns>
        public static TEnum GetEnumOrDefaultFromAttribute<TEnum>(this XElement element, string attributeName, TEnum @default = default)
            where TEnum : struct, IConvertible, IFormattable
        {
            // The type check runs first, so an unsupported enum type throws even when the default
            // would be returned.
            Guard.ValidEnumType<TEnum>();
            // The default is used only for a missing attribute. Malformed text still throws.
            return element.GetOrDefaultFromAttribute(attributeName, AttributeExtension.GetEnum<TEnum>, @default);
        }

        /// <summary>
        /// Shared core of the attribute Try readers. Unlike the child version, it tests for the
        /// attribute first, so a missing attribute returns false without going through the getter.
        /// Parse failures and a null element are still swallowed by the catch.
        /// </summary>
        private static bool TryGetFromAttribute<TValue>(this XElement element, string attributeName, Func<XAttribute, TValue> getValue, out TValue value)
        {
            try
            {
                // Elements without any attributes return false before the name lookup is made.
                if (!element.HasAttributes)
                {
                    // Set before returning, as an out parameter must be assigned on every path.
                    value = default;
                    return false;
                }

                // Only the first match is returned. XML does not allow two attributes with the
                // same name on one element, so there is at most one.
                var attribute = element.Attribute(attributeName);
                // An absent attribute counts as a failed read, not as an empty value. This keeps a
                // missing attribute apart from an attribute that holds an empty string.
                if (attribute == null)
                {
                    // Same default as for a failed parse, so callers cannot tell absence and bad
                    // text apart from the value alone.
                    value = default;
                    return false;
                }

                // Only a getter that returns normally sets a true result. A throw inside it falls
                // through to the catch.
                value = getValue(attribute);
                return true;
            }
            catch
            {
                value = default;
                return false;
            }
        }

        /// <overloads>
        /// Gets the value of a <see cref="XElement"/> attribute with the specified name.
        /// </overloads>
        /// 
        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetIntFromAttribute(this XElement element, string attributeName, out int value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetInt, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetLongFromAttribute(this XElement element, string attributeName, out long value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetLong, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetDoubleFromAttribute(this XElement element, string attributeName, out double value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetDouble, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetStringFromAttribute(this XElement element, string attributeName, out string value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetString, out value)!;

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetBoolFromAttribute(this XElement element, string attributeName, out bool value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetBool, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetGuidFromAttribute(this XElement element, string attributeName, out Guid value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetGuid, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetDateTimeFromAttribute(this XElement element, string attributeName, out DateTime value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetDateTime, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetTimeSpanFromAttribute(this XElement element, string attributeName, out TimeSpan value)
            => element.TryGetFromAttribute(attributeName, AttributeExtension.GetTimeSpan, out value);

        /// <summary>
        /// Tries to get the value of a attribute with the specified name.
        /// </summary>
        /// <typeparam name="TEnum">A enum type that must represent a non-flagged enum type.</typeparam>
        /// <param name="element">The parent element.</param>
        /// <param name="attributeName">The name of the attribute to get its value from.</param>
        /// <param name="value">The value of the attribute, if the attribute was parsed successfully; otherwise, default value.</param>
        /// <param name="validateIsDefined">If <c>true</c>, validates that the value of attribute is defined within the enum; otherwise, does not validate.</param>
        /// <returns><c>true</c> if the attribute was parsed successful; otherwise, <c>false</c>.</returns>
        public static bool TryGetEnumFromAttribute<TEnum>(this XElement element, string attributeName, out TEnum value, bool validateIsDefined = true)
            where TEnum : struct, IConvertible, IFormattable
        {
            // Outside the Try core on purpose of the signature's rules: an unsupported enum type
            // always throws and never turns into false.
            Guard.ValidEnumType<TEnum>();

            // A null element, a missing attribute or unparsable text all give false here, with
            // value already set to the enum's zero value.
            if (!element.TryGetFromAttribute(attributeName, AttributeExtension.GetEnum<TEnum>, out value))
            {
                // The membership check is skipped when no value was parsed.
                return false;
            }

            // Same rule as for children: a parsed value without a declared member counts as a
            // failure only while validateIsDefined is true, which is the default.
            if (!validateIsDefined || typeof(TEnum).IsEnumDefined(value))
            {
                // Reached when validation is off or the parsed value has a declared member.
                return true;
            }

            // Reset so that a false result always comes with the enum's zero value.
            value = default;
            return false;
        }
    }
}
