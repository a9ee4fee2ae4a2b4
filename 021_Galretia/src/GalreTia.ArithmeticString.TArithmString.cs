/*
 * Holds a string that is drawn either as plain canvas text or, when it contains "{", as a parsed
 * TArithmPartList expression that does its own measuring, drawing and RTF conversion. Assigning
 * through Value, the implicit string conversion or + reparses the text, which keeps FExpression in
 * step with FValue. Each measuring, drawing and conversion method checks whether FExpression is
 * null and uses the expression or the canvas accordingly. Write first moves the anchor point to a
 * top-left origin with TransCoords, then draws. The static helpers wrap a raw string for a single
 * draw or RTF conversion.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;

namespace GalreTia
{
    internal struct ax
    {

        internal static readonly string[] cOperators = new string[] { "*", "+", "-", "=", ":" };
    }

    [TUnitName("GalreTia.ArithmeticString")]
    [Serializable]
    public struct TArithmString{
        internal string FValue;
        internal TArithmPartList FExpression;

        /// <summary>
        /// Pos is 1-based and returns 0 when the text is absent, so any "{" at any position makes
        /// the text an expression.
        /// </summary>
        internal bool ContainsSpecialCode(string text){bool _ = Borland.Delphi.Units.System.Pos("{", text) > 0;return _;
        }
        internal void SetValue(string Text){
            FValue = Text;
            if (ContainsSpecialCode(Text)){
                FExpression = new TArithmPartList(Text, true);
            }
            else{
                FExpression = null;
            }
        }
        /// <summary>
        /// Turns an anchor point into the top-left drawing origin. With width 40 and X = 100,
        /// centre gives 80 and right gives 61, so the last pixel lands on X. Alignments not matched
        /// here leave X and Y unchanged. The vertical shift uses the height of "Ag" as a fixed line
        /// height, whatever the content.
        /// </summary>
        internal void TransCoords(TCanvas ACanvas, ref int X, ref int Y, THorAlign HAlign, TVertAlign VAlign){
            switch (HAlign){
                case THorAlign.ehCenter:{X = X - GetTextWidth(ACanvas) / 2;
                    break;
                }
                case THorAlign.ehRight:{X = X - (GetTextWidth(ACanvas) - 1);
                    break;
                }
            }
            switch (VAlign){
                case TVertAlign.evCenter:{Y = Y - ACanvas.TextHeight("Ag") / 2;
                    break;
                }
                case TVertAlign.evBottom:{Y = Y - ACanvas.TextHeight("Ag");
                    break;
                }
            }
        }

        public string Value{
            get{string _ = FValue;return _;
            }
            set{
                SetValue(value);
            }
        }
        public int GetTextHeight(TCanvas ACanvas){
            int _ = 0;
            if (FExpression != null){
                _ = FExpression.GetHeight(ACanvas);
            }
            else{
                _ = ACanvas.TextHeight(FValue);
            }
            return _;
        }
        /// <summary>
        /// Twice the larger baseline distance gives a box that is symmetric about the baseline. For
        /// example, 10 above and 6 below gives 20.
        /// </summary>
        public int GetMaxHeight(TCanvas ACanvas){
            int BT = GetBaseLineFromTop(ACanvas);
            int BB = GetBaseLineFromBottom(ACanvas);
            int _ = 2 * System.Math.Max(BT, BB);
            return _;
        }
        public int GetTextWidth(TCanvas ACanvas){
            int _ = 0;
            if (FExpression != null){
                _ = FExpression.GetWidth(ACanvas);
            }
            else{
                _ = ACanvas.TextWidth(FValue);
            }
            return _;
        }
        public int GetBaseLineFromTop(TCanvas ACanvas){
            int _ = 0;
            if (FExpression != null){
                _ = FExpression.GetBaseLineFromTop(ACanvas);
            }
            else{
                // For plain text, the baseline is taken as half the text height, so the distances
                // from the top and from the bottom are equal.
                _ = ACanvas.TextHeight(FValue) / 2;
            }
            return _;
        }
        public int GetBaseLineFromBottom(TCanvas ACanvas){
            int _ = 0;
            if (FExpression != null){
                _ = FExpression.GetBaseLineFromBottom(ACanvas);
            }
            else{
                _ = ACanvas.TextHeight(FValue) / 2;
            }
            return _;
        }
        public void Write(TCanvas ACanvas, int X, int Y, THorAlign HAlign, TVertAlign VAlign){
            TransCoords(ACanvas, ref X, ref Y, HAlign, VAlign);
            if (FExpression != null){
                // Moves Y down half an "Ag" line height so the expression is drawn relative to the
                // same mid-line that the plain-text baseline methods use.
                Y += ACanvas.TextHeight("Ag") / 2;
                FExpression.Write(ACanvas, X, Y);
            }
            else{
                ACanvas.TextOut(X, Y, FValue);
            }
        }
        public string ConvertToRTFFormat(){
            string _ = null;
            if (FExpression != null){
                _ = FExpression.ConvertToRtfFormat();
            }
            else{
                _ = FValue;
            }
            return _;
        }

        /// <summary>
        /// Goes through Value so that "{" text gets its expression built.
        /// </summary>
        public static implicit operator TArithmString(string Value) {
            TArithmString _ = new TArithmString();
            _.Value = Value;
            return _;
        }
        /// <summary>
        /// Joins the raw strings and reparses the result, so a "{" in either operand makes the sum
        /// an expression.
        /// </summary>
        public static TArithmString operator +(TArithmString a, TArithmString b) {
            TArithmString _ = new TArithmString();
            _.Value = a.Value + b.Value;
            return _;
        }
        public static void Write(string s, TCanvas ACanvas, int X, int Y, THorAlign HAlign, TVertAlign VAlign)
        {
           TArithmString _ = s;
           _.Write(ACanvas, X, Y, HAlign, VAlign);
        }
        public static string RTFFormat(string s)
        {
           TArithmString _ = s;
            string __ = _.ConvertToRTFFormat();
            return __;
        }
        }

}
