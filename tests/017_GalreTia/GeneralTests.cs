/*
 * Tests for the general GalreTia helpers: XML element and attribute extensions, culture-aware text
 * parsing and formatting, LINQ helpers, unit conversions, argument guards, GUID, clock and clone
 * generators, and a converting service. Each test class is independent and builds its own inputs.
 * The two enums declared first are shared by the XML, text and converter tests. The asserts pin
 * down edge behaviour such as defaults on empty input, the rounding of written values and which
 * exception each failure raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GalreTia.Convert;
using GalreTia.General;
using GalreTia.Generators;
using GalreTia.Linq;
using GalreTia.Random;
using GalreTia.Text;
using GalreTia.Validation;
using GalreTia.Xml;
using Xunit;

namespace Tests.GalreTiaGeneral
{
    public enum Side { Left, Right }
    /// <summary>
    /// Hand lists its members in the opposite order to Side but gives them the same numeric values,
    /// so a Side and the Hand of the same name match both by text and by value.
    /// </summary>
    public enum Hand { Right = 1, Left = 0 }

    public class XmlTests
    {
        [Fact]
        public void ElementAndAttributeExtensionsWriteAndReadValues()
        {
            var id = Guid.NewGuid();
            var root = "beam".ToXElement();
            root.AddChild("length", 2.5);
            root.AddChild("side", Side.Right);
            root.AddChildren("load", 1, 2, 3);
            // AddAttribute returns the element, which allows the chain; the third argument of the
            // rounded attribute is a count of decimals, so 1.23456 is written as 1.23.
            root.AddAttribute("id", id).AddAttribute("rounded", 1.23456, 2).AddAttribute("ok", true);

            // Parsing the serialized text makes every read below go through the written strings
            // rather than through the objects added above.
            var read = XElement.Parse(root.ToString());
            Assert.Equal(2.5, read.GetDoubleFromChild("length"));
            Assert.Equal(Side.Right, read.GetEnumFromChild<Side>("side"));
            Assert.Equal(new[] { 1, 2, 3 }, read.Elements("load").Select(e => e.GetInt()));
            Assert.Equal(id, read.GetGuidFromAttribute("id"));
            Assert.Equal("1.23", read.Attribute("rounded").Value);
            Assert.True(read.Attribute("ok").GetBool());
            // A missing child yields the supplied default instead of throwing.
            Assert.Equal(7, read.GetIntOrDefaultFromChild("missing", 7));
            // The side child holds the text Right, which is not an integer, so the Try variant
            // reports false.
            Assert.False(read.TryGetIntFromChild("side", out _));

            read.Element("length").Update(4);
            read.UpdateAttribute("ok", false);
            Assert.Equal(4, read.Element("length").GetInt());
            Assert.False(read.GetBoolFromAttribute("ok"));
            // Only textual booleans are accepted; the digit 1 raises FormatException.
            Assert.Throws<FormatException>(() => new XElement("b", "1").GetBool());
        }
    }

    public class TextTests
    {
        [Fact]
        public void TextParsesAndFormatsInTheGivenCulture()
        {
            // Surrounding spaces, a group separator and an exponent are all accepted: 1234.5 times
            // ten gives 12345.
            Assert.True(" 1,234.5e1 ".TryParseDouble(out var d));
            Assert.Equal(12345, d);
            Assert.False("abc".TryParseInt(out var i));
            // On a failed parse the out value is 0.
            Assert.Equal(0, i);
            // The last argument makes the enum match ignore case.
            Assert.True("right".TryParseEnum(out Side side, true));
            Assert.Equal(Side.Right, side);
            // With zero decimals, 1234.5 becomes a mantissa of 1 with a three-digit exponent.
            Assert.Equal("1E+003", 1234.5.ConvertToExponentialNotation(0));
            Assert.Equal("2.50", 2.5.ConvertToFixedPointNotation(2));
            Assert.Equal("01:02:03", new TimeSpan(1, 2, 3).ConvertToString());
            // A Culture value outside the enum's members is rejected with EnumOutOfRangeException.
            Assert.Throws<EnumOutOfRangeException<Culture>>(() => 1.ConvertToString((Culture)5));

            Assert.Equal("abab", "ab".Repeat(2));
            // The first argument skips characters counted from the end and the second is the
            // length taken just before them: skipping ef and taking two gives cd, and without a
            // length everything before the skipped part is kept.
            Assert.Equal("cd", "abcdef".SubstringFromEnd(2, 2));
            Assert.Equal("abcd", "abcdef".SubstringFromEnd(2));
            Assert.Equal("a, b", ", ".ToSeparatedString("a", "b"));
            // Each newline becomes Environment.NewLine and only the non-empty lines get the
            // prefix.
            Assert.Equal("> a" + Environment.NewLine + Environment.NewLine + "> b", "a\n\nb".Indent("> "));
            // With the flag set, the empty middle line is not counted, leaving 2.
            Assert.Equal(2, "a\n\nb".GetNumberOfLines(true));
            Assert.True("Hello".StartsWithIgnoreCase("he"));
        }
    }

    public class LinqTests
    {
        [Fact]
        public void LinqHelpersHandleEmptyAndSeededSources()
        {
            var empty = new int[0];
            // On an empty source the given value is returned.
            Assert.Equal(5, empty.Max(5));
            Assert.Equal(3, new[] { 3, 9 }.Min(4));
            Assert.Equal(-1, empty.MinOrDefault(-1));
            Assert.Equal(9, new[] { "a", "abcdefghi" }.MaxOrDefault(s => s.Length, 0));
            // An empty source yields default(int), which is 0.
            Assert.Equal(0, empty.AggregateOrDefault((a, b) => a + b));
            Assert.Equal(6, new[] { 1, 2, 3 }.AggregateOrDefault((a, b) => a + b));
            // A null sequence counts as empty, and OrEmpty turns it into an empty sequence.
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.Empty(((int[])null).OrEmpty());
            Assert.True(new[] { 1 }.HasElements());
        }
    }

    public class UnitTests
    {
        [Fact]
        public void UnitConversionsUseTheirFactors()
        {
            // Square metres to square millimetres multiplies by a million; the trailing integers
            // on the asserts below are decimal places of precision.
            Assert.Equal(500000, 0.5.FromMeter2ToMillimeter2());
            Assert.Equal(System.Math.PI, 180.0.FromDegreesToRadians(), 12);
            Assert.Equal(25.4, 1.0.FromInchToMeter().FromMeterToMillimeter(), 9);
            Assert.Equal(0, 273.15.FromKelvinsToDegreesCelsius(), 9);
            // 6894757.2932 pascals convert to one ksi.
            Assert.Equal(1, 6894757.2932.FromPaToKsi(), 9);
            Assert.Equal(2000, 2.0.FromKiloNewtonPerMeter2ToNewtonPerMeter2());
            Assert.Equal(2, 120.0.FromMinutesToHours());
            Assert.Equal(TimeSpan.FromMinutes(90), 90.0.FromMinutes());
            Assert.Equal(3.0, 5.0.Clamp(1, 3));
            // Without an argument, Round keeps five decimals.
            Assert.Equal(1.23457, 1.234567.Round());
            // The long fills the end of the GUID, so 1 gives a GUID whose other digits are all
            // zero.
            Assert.Equal(new Guid("00000000-0000-0000-0000-000000000001"), 1L.ToGuid());
        }
    }

    public class GuardTests
    {
        [Fact]
        public void GuardThrowsTheMatchingException()
        {
            // ArgumentNotNull returns its argument, so it can be used inline.
            Assert.Equal("x", Guard.ArgumentNotNull("x", "a"));
            Assert.Equal("a", Assert.Throws<ArgumentNullException>(() => Guard.ArgumentNotNull<string>(null, "a")).ParamName);
            // The predicate states the valid range; 5 fails n < 5 and throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => Guard.ArgumentInRange(5, "n", n => n < 5));
            // Zero passes ArgumentPositive; only the negative value throws.
            Guard.ArgumentPositive(0, "n");
            Assert.Throws<ArgumentOutOfRangeException>(() => Guard.ArgumentPositive(-1, "n"));
            Assert.Throws<ArgumentException>(() => Guard.Argument(1, "n", n => n > 1));
            Assert.Throws<VariableException>(() => Guard.Variable(1, "v", n => n > 1));
            Assert.Throws<InvalidOperationException>(() => Guard.ValidOperation(() => false));
            // int is not an enum type, so the check throws.
            Assert.Throws<GalreTia.GenericTypeArgumentException>(() => Guard.ValidEnumType<int>());
        }
    }

    public class GeneratorTests
    {
        class Part : ICloneable<Part>
        {
            public string Name;
            public Part Clone() => new Part { Name = Name };
        }

        [Fact]
        public void GeneratorsCreateGuidsTimesAndClones()
        {
            // The sequential generator starts at its seed and counts up by one per call.
            IGuidGenerator sequence = new SequentialGuidGenerator(5);
            Assert.Equal(5L.ToGuid(), sequence.Create());
            Assert.Equal(6L.ToGuid(), sequence.Create());
            Assert.NotEqual(new RandomGuidGenerator().Create(), new RandomGuidGenerator().Create());

            IDateTimeGenerator clock = new DateTimeGenerator();
            Assert.Equal(DateTimeKind.Utc, clock.UtcNow().Kind);
            IDateTimeOffsetGenerator offsetClock = new DateTimeOffsetGenerator();
            Assert.Equal(TimeSpan.Zero, offsetClock.UtcNow().Offset);

            // Clone takes an object and checks its type at run time, so a string throws
            // ArgumentException.
            ICloneGenerator cloner = new CloneableClassCloneGenerator<Part>();
            var original = new Part { Name = "web" };
            var copy = (Part)cloner.Clone(original);
            Assert.NotSame(original, copy);
            Assert.Equal("web", copy.Name);
            Assert.Throws<ArgumentException>(() => cloner.Clone("not a part"));
        }
    }

    public class ConvertingServiceTests
    {
        [Fact]
        public void ServicePicksTheConverterOfBothTypes()
        {
            var target = new List<int>();
            // A converter is chosen by its pair of source and target types; each delegate
            // converter supplies a function used by Convert and an action used by Update.
            IConvertingService service = new ConvertingService(
                new DelegateConverter<string, int>(int.Parse, (s, n) => { }),
                new DelegateConverter<int, List<int>>(n => new List<int> { n }, (n, list) => list.Add(n)),
                new SameTextEnumConverter<Side, Hand>(),
                new SameValueEnumConverter<Hand, Side>());

            Assert.Equal(42, service.Convert<string, int>("42"));
            // Update runs the action of the int to List<int> converter, which adds 7 to the
            // existing list.
            service.Update(7, target);
            Assert.Equal(new[] { 7 }, target);
            Assert.Equal(Hand.Right, service.Convert<Side, Hand>(Side.Right));
            Assert.Equal(Side.Right, service.Convert<Hand, Side>(Hand.Right));
            // No converter is registered from int to string.
            Assert.Throws<InvalidOperationException>(() => service.Convert<int, string>(1));
            // A Side to Hand converter is registered, yet the test expects Update on that pair to
            // throw.
            Assert.Throws<InvalidOperationException>(() => service.Update(Side.Left, Hand.Left));
        }
    }
}
