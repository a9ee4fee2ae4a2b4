// Stand-in for WPF (PresentationFramework, PresentationCore), which does not run under Mono: the
// converter interfaces, Binding.DoNothing, ValueConversionAttribute, Visibility, FontWeight(s),
// Color(s) and ValidationRule under their WPF names, as plain values with no drawing.
using System;
using System.Globalization;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public struct FontWeight
    {
        private readonly int _weight;
        public FontWeight(int weight) { _weight = weight; }
        /// <summary>
        /// Gives the number, "700" for Bold, where WPF's FontWeight gives the name, "Bold".
        /// </summary>
        public override string ToString() => _weight.ToString();
    }

    public static class FontWeights
    {
        public static FontWeight Normal => new FontWeight(400);
        public static FontWeight Bold => new FontWeight(700);
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// No ToString override, so a Color prints its type name, where WPF's gives "#AARRGGBB", such
    /// as "#FF8B0000" for DarkRed.
    /// </summary>
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public static class Colors
    {
        public static Color DarkGreen => Color.FromArgb(255, 0x00, 0x64, 0x00);
        public static Color DarkRed => Color.FromArgb(255, 0x8B, 0x00, 0x00);
        public static Color DarkGray => Color.FromArgb(255, 0xA9, 0xA9, 0xA9);
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }

    public class Binding
    {
        public static readonly object DoNothing = new object();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ValueConversionAttribute : Attribute
    {
        /// <summary>
        /// Both types are dropped here, where WPF keeps them as SourceType and TargetType.
        /// </summary>
        public ValueConversionAttribute(Type sourceType, Type targetType) { }
    }
}

namespace System.Windows.Controls
{
    public class ValidationResult
    {
        public ValidationResult(bool isValid, object errorContent) { IsValid = isValid; ErrorContent = errorContent; }
        public bool IsValid { get; }
        public object ErrorContent { get; }
        public static ValidationResult ValidResult { get; } = new ValidationResult(true, null);
    }

    public abstract class ValidationRule
    {
        public abstract ValidationResult Validate(object value, CultureInfo cultureInfo);
    }
}
