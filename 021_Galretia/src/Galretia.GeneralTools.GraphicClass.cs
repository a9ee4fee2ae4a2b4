/*
 * Drawing helpers for a VCL canvas. Two class-level functions turn a scalar, normally in 0..1,
 * into a colour along a fixed ramp, and an optional second value then blends that colour toward
 * white or black. TextOutWithScripts splits a label on '_' and draws the pieces left to right.
 * Leading marker characters on a piece choose bold, italic, or a smaller lowered subscript or
 * raised superscript. None of the three keeps state between calls; the remaining methods forward
 * to TObjectHelper, and the static constructor readies the GeneralTools unit.
 */
namespace Galretia
{
    [Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
    public partial class GraphicClass
    {
        /// <summary>
        /// Maps scalar over three equal bands: 0 to 1/3 runs red to yellow, 1/3 to 2/3 yellow to
        /// green, and 2/3 to 1 green to cyan, with one channel moving linearly in each band.
        /// Example: scalar 0.5 falls in the middle band, where red = Round((2 - 1.5) * 255) =
        /// Round(127.5) = 128, because Math.Round rounds halves to even. That gives RGB(128, 255,
        /// 0).
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Vcl.TColor ScalarToColor_1(GraphicClass.MetaClass Self, double scalar, 
            [System.Runtime.InteropServices.DefaultParameterValueAttribute(0d)] double i)
        {
            // Starts at 0 so that a scalar no band accepts, such as NaN, is black before blending.
            Borland.Vcl.TColor color = 0;
            // The range tests are separate ifs, not an else chain, but their ranges do not
            // overlap, so at most one assigns color. Negative input gives a fixed red of 250
            // rather than 255.
            if (( scalar < 0f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)250, (byte)0U, (byte)0U);
            };
            if (( scalar >= 0f && scalar <= 0.3333333333333333 ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)255U, 
                    (byte)checked((long)System.Math.Round(
                        scalar * 3.0 * 255.0)), (byte)0U);
            };
            if (( scalar > 0.3333333333333333 && scalar <= 0.6666666666666666 ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)
                    checked((long)System.Math.Round(
                        (2.0 - 3.0 * scalar) * 255.0)), (byte)255U, (byte)0U);
            };
            if (( scalar > 0.6666666666666666 && scalar <= 1.0f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)0U, (byte)255U, 
                    (byte)checked((long)System.Math.Round(
                        (3.0 * scalar - 2.0) * 255.0)));
            };
            // Values above 1 hold at cyan, the end of the ramp.
            if (( scalar > 1.0 ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)0U, (byte)255U, (byte)255U);
            };
            byte red, green, blue;
            // An i in (0, 1] moves each channel toward 255 by the fraction i, as channel + Round(i
            // * (255 - channel)). With i = 0.5, RGB(128, 255, 0) becomes RGB(192, 255, 128), and i
            // = 1 gives white.
            if (( i > 0f && i <= 1.0f ))
            {
                red = Borland.Vcl.Units.Windows.GetRValue((uint)color);
                green = Borland.Vcl.Units.Windows.GetGValue((uint)color);
                blue = Borland.Vcl.Units.Windows.GetBValue((uint)color);
                red = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - red))) + (long)red);
                green = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - green))) + (long)green);
                blue = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - blue))) + (long)blue);
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB(red, green, blue);
            };
            // An i in [-1, 0) scales each channel by 1 + i toward black, so i = -0.5 turns
            // RGB(128, 255, 0) into RGB(64, 128, 0) and i = -1 gives black. An i of 0, or beyond
            // ±1, leaves the ramp colour unchanged.
            if (( i < 0f && i >= -1.0f ))
            {
                red = Borland.Vcl.Units.Windows.GetRValue((uint)color);
                green = Borland.Vcl.Units.Windows.GetGValue((uint)color);
                blue = Borland.Vcl.Units.Windows.GetBValue((uint)color);
                red = (byte)checked((long)
                    System.Math.Round((1.0 + i) * red));
                green = (byte)checked((long)
                    System.Math.Round((1.0 + i) * green));
                blue = (byte)checked((long)
                    System.Math.Round((1.0 + i) * blue));
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB(red, green, blue);
            };
            return color;
        }

        /// <summary>
        /// Same scheme as ScalarToColor_1 but with four quarter bands ending at blue: red to
        /// yellow, yellow to green, green to cyan, then cyan to blue. Example: scalar 0.875 lands
        /// in the last band, where green = Round((4 - 3.5) * 255) = Round(127.5) = 128, giving
        /// RGB(0, 128, 255).
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static Borland.Vcl.TColor ScalarToColor_2(GraphicClass.MetaClass Self, double scalar, 
            [System.Runtime.InteropServices.DefaultParameterValueAttribute(0d)] double i)
        {
            Borland.Vcl.TColor color = 0;
            if (( scalar < 0f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)250, (byte)0U, (byte)0U);
            };
            // 0.25f, 0.5f and 0.75f are exact in binary, so the band edges are exact quarter
            // values when compared with the double scalar.
            if (( scalar >= 0f && scalar <= 0.25f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)255U, 
                    (byte)checked((long)System.Math.Round(
                        scalar * 4.0 * 255.0)), (byte)0U);
            };
            if (( scalar > 0.25f && scalar <= 0.5f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)
                    checked((long)System.Math.Round(
                        (2.0 - 4.0 * scalar) * 255.0)), (byte)255U, (byte)0U);
            };
            if (( scalar > 0.5f && scalar <= 0.75f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)0U, (byte)255U, 
                    (byte)checked((long)System.Math.Round(
                        (4.0 * scalar - 2.0) * 255.0)));
            };
            if (( scalar > 0.75f && scalar <= 1.0f ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)0U, 
                    (byte)checked((long)System.Math.Round(
                        (4.0 - 4.0 * scalar) * 255.0)), (byte)255U);
            };
            // Values above 1 hold at pure blue, whereas ScalarToColor_1 stops at cyan.
            if (( scalar > 1.0 ))
            {
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB((byte)0U, (byte)0U, (byte)255U);
            };
            byte red, green, blue;
            // The blend toward white or black that follows works exactly as in ScalarToColor_1.
            if (( i > 0.0f && i <= 1.0f ))
            {
                red = Borland.Vcl.Units.Windows.GetRValue((uint)color);
                green = Borland.Vcl.Units.Windows.GetGValue((uint)color);
                blue = Borland.Vcl.Units.Windows.GetBValue((uint)color);
                red = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - red))) + (long)red);
                green = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - green))) + (long)green);
                blue = (byte)
                    (checked((long)System.Math.Round(i * (255.0 - blue))) + (long)blue);
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB(red, green, blue);
            };
            if (( i < 0f && i >= -1.0f ))
            {
                red = Borland.Vcl.Units.Windows.GetRValue((uint)color);
                green = Borland.Vcl.Units.Windows.GetGValue((uint)color);
                blue = Borland.Vcl.Units.Windows.GetBValue((uint)color);
                red = (byte)checked((long)
                    System.Math.Round((1.0 + i) * red));
                green = (byte)checked((long)
                    System.Math.Round((1.0 + i) * green));
                blue = (byte)checked((long)
                    System.Math.Round((1.0 + i) * blue));
                color = (Borland.Vcl.TColor)(int)Borland.Vcl.Units.Windows.RGB(red, green, blue);
            };
            return color;
        }

        /// <summary>
        /// Draws the pieces starting at X, after moving Y up by Round(4 * Scale) plus the height of
        /// the whole Text. Example with Scale 1 and a 10-point font: script pieces use size
        /// Round(7.0) = 7, subscripts drop by 2 * Round(3.5) = 8 pixels, and superscripts rise by
        /// Round(2.0) = 2.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static void TextOutWithScripts(GraphicClass.MetaClass Self, Borland.Vcl.TCanvas ACanvas, double Scale, int X, int Y, string Text)
        {
            Borland.Vcl.TStringList parts = new Borland.Vcl.TStringList();
            parts.Clear();
            // With StrictDelimiter set, only '_' splits Text, and spaces stay inside a piece
            // instead of also splitting it.
            parts.StrictDelimiter = true;
            parts.Delimiter = '_';
            parts.DelimitedText = Text;
            int index, limit, offsetX = default;
            // Text holding no '_' yields a single piece; then nothing is drawn and the canvas font
            // is left as it was.
            if (( parts.Count > 1 ))
            {
                // TextHeight is measured on the full Text, markers included, with the font as set
                // on entry.
                Y = (int)(Y - checked((long)System.Math.Round(4.0 * Scale))
                    - ACanvas.TextHeight(Text));
                string part;
                int fontSize = ACanvas.Font.Size;
                int scriptSize = (int)checked((long)System.Math.Round(
                    (0.7) * ((double)fontSize)));
                int subShift = (int)checked((long)System.Math.Round(Scale * 0.35 * fontSize));
                int superShift = (int)checked((long)System.Math.Round(Scale * 0.2 * fontSize));
                // Pieces are visited in order from 0 to Count - 1; limit is raised by one so the
                // do-while stops after the last piece.
                int first = 0;
                limit = parts.Count - 1;
                index = first;
                if (( limit >= index ))
                {
                    limit++;
                    do
                    {
                        // Style is cleared at the start of every piece so bold or italic never
                        // carries into the next one.
                        ACanvas.Font.Style = (Borland.Vcl.TFontStyles)0;
                        string item = parts[index];
                        // Empty pieces, as from '__' or a trailing '_', are skipped without moving
                        // offsetX.
                        if (( (null == item) ? 0 : item.Length ) >= 1)
                        {
                            part = parts[index];
                            // Markers are read in this order: '*' then '#' then the script marker,
                            // so "*#!x" gives bold italic subscript. A piece holding only a marker
                            // is empty after removal and draws nothing.
                            if ((int)part[0] == 42)
                            {
                                ACanvas.Font.Style = (Borland.Vcl.TFontStyles)(1 << (int)Borland.Vcl.TFontStyle.fsBold);
                                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref part, 1, 1);
                            };
                            if (!string.IsNullOrEmpty(part) && (int)part[0] == 35)
                            {
                                ACanvas.Font.Style = ACanvas.Font.Style | (Borland.Vcl.TFontStyles)(1 << (int)Borland.Vcl.TFontStyle.fsItalic);
                                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref part, 1, 1);
                            };
                            if (!string.IsNullOrEmpty(part) && (int)part[0] == 33)
                            {
                                ACanvas.Font.Size = scriptSize;
                                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref part, 1, 1);
                                // Subscripts are drawn at the reduced size, 2 * subShift below the
                                // Y used for normal pieces.
                                ACanvas.TextOut(X + offsetX, Y + (2 * subShift), part);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(part) && (int)part[0] == 161)
                                {
                                    ACanvas.Font.Size = scriptSize;
                                    // Any bold or italic marker is already removed, so after
                                    // "*¡x" it is the '¡' that gets cut and "x" is what is drawn.
                                    Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref part, 1, 1);
                                    // Superscripts sit superShift above the Y used for normal
                                    // pieces.
                                    ACanvas.TextOut(X + offsetX, Y - superShift, part);
                                }
                                else
                                {
                                    // Font size is set back for plain pieces because an earlier
                                    // script piece may have left it reduced.
                                    ACanvas.Font.Size = fontSize;
                                    ACanvas.TextOut(X + offsetX, Y, part);
                                };
                            };
                            // The width is measured with the piece's own size and style, so the
                            // next piece starts where this one ends.
                            offsetX += ACanvas.TextWidth(part);
                        };
                        index = (int)index + 1;
                    } while (( index != limit ));
                };
                // Size returns to its value on entry, but style is left regular rather than
                // restored to what it was before the call.
                ACanvas.Font.Size = fontSize;
                ACanvas.Font.Style = (Borland.Vcl.TFontStyles)0;
            };
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(GraphicClass.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(GraphicClass.MetaClass Self,[System.Runtime.InteropServices.In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(GraphicClass.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(GraphicClass.MetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(GraphicClass.MetaClass Self, 
            Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(GraphicClass.MetaClass Self,[System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(GraphicClass.MetaClass Self,System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes the GeneralTools type initializer run before this class is first used.
        /// </summary>
        static GraphicClass()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
        }
    }
}
