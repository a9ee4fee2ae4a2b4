/*
 * Wraps an arithmetic part between two vertical bars. The width adds the bar spacing to the base
 * width, drawing puts a line on each side of the base content, and the RTF form surrounds the base
 * text with pipe characters.
 */
using System;

namespace GalreTia
{

[Borland.Delphi.TUnitNameAttribute("GalreTia.ArithmeticString")]
public class TAbsolute : TArithmPart {
    internal readonly static Int32 cFrontSpacing;
    internal readonly static Int32 cBackSpacing;

    [System.Diagnostics.DebuggerNonUserCode]
    static TAbsolute()
    {
        // Runs the unit's class constructor before the spacing constants are set.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(Units.ArithmeticString).TypeHandle);
        cFrontSpacing = 6;
        cBackSpacing = 4;
    }

    public TAbsolute(String Value, Boolean AutoExtract = false)
        : base(Value, AutoExtract)
    {
    }

    public override System.Int32 GetWidth(Borland.Vcl.TCanvas ACanvas)
    {
        System.Int32 Result = default(System.Int32);
        Result = base.GetWidth(ACanvas);
        // Example: a base width of 20 and an 'a' width of 7 give 20+6+4+2+7 = 39.
        Result += cFrontSpacing + cBackSpacing + 2 + ACanvas.TextWidth("a");
        return Result;
    }

    public override void Write(Borland.Vcl.TCanvas ACanvas, System.Int32 X, 
            System.Int32 Y)
    {
        System.Int32 top = default(System.Int32);
        System.Int32 bottom = default(System.Int32);
        // The bars span the full part height, starting at the baseline offset above Y.
        top = Y - GetBaseLineFromTop(ACanvas);
        bottom = top + GetHeight(ACanvas);
        ACanvas.MoveTo(X, top);
        ACanvas.LineTo(X, bottom);
        X += cFrontSpacing;
        base.Write(ACanvas, X, Y);
        X += base.GetWidth(ACanvas) + cBackSpacing;
        ACanvas.MoveTo(X, top);
        ACanvas.LineTo(X, bottom);
    }

    public override String ConvertToRTFFormat()
    {
        String Result = default(String);
        Result = "|" + base.ConvertToRTFFormat() + "|";
        return Result;
    }
}}
