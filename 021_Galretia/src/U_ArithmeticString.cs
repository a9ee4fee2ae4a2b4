/*
 * Parses a marked-up arithmetic string into a tree of parts, then measures and draws it on a VCL
 * canvas or turns it back into text. A TArithmPart with AutoExtract builds a TArithmPartList from
 * its text. ExtractArithmPart then splits the text into plain parts, operator parts, and
 * letter-plus-brace groups whose inner text goes to a subclass chosen by the letter, constructed
 * with AutoExtract set. Measurement recurses through the tree: a list takes the largest child
 * height and baselines and the sum of child widths, and caches each value until the canvas font
 * changes. Drawing lays children left to right on one shared baseline.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;


namespace GalreTia     {
/// <summary>
/// A node of the parsed expression: either plain text, or a wrapper around an inner list when
/// FInnerPart is set.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("GalreTia.ArithmeticString")]
public class TArithmPart
   {
  internal string FText;
  internal bool FAutoExtract;
  /// <summary>
  /// Null for plain text. It is built from FText each time Text is set with FAutoExtract on, and
  /// every measuring and drawing call delegates to it when present.
  /// </summary>
  protected internal TArithmPartList FInnerPart;


    public void Free()
{
  TObjectHelper.Free(this);
}


    /// <summary>
    /// Returns the 1-based position of the first '/' of a "//" pair found at nesting depth zero, or
    /// -1 if there is none. Opener and Closure count as single characters. For example, "a//b" with
    /// Offset 1 gives 2, but "(//)" gives -1 because depth is 1 at the slashes. Content[i] is read
    /// one past i, so the loop stops at Length-1 to stay inside the string.
    /// </summary>
    internal int CorrespondingSpecialDelim( string Opener,  string Closure,  string Content, [DefaultParameterValue(1)] int Offset)


{
  int result;
  int TheClosures;
  int i;

  TheClosures = 0;
  result = -1;
  for (i = Offset; i <= (Content != null ? Content.Length : 0) - 1; i++)
  {
    if (Content[i - 1].ToString() == Opener)
      TheClosures++;
    else if (Content[i - 1].ToString() == Closure)
      TheClosures--;
    if ( TheClosures == 0  &&  Content[i - 1] == '/'  &&  Content[i] == '/')
    {
      result = i;
      break;
    }
  }
  return result;
}

    public TArithmPart( string Value, [DefaultParameterValue(false)] bool AutoExtract)


{
  // Must be assigned before Text, because the Text setter reads FAutoExtract to decide whether to
  // parse.
  FAutoExtract = AutoExtract;
  Text = Value;
}


    /// <summary>
    /// True once an inner list exists, meaning the text was parsed into sub-parts.
    /// </summary>
    public bool Extracted()


{
  bool result;
  result = (FInnerPart != null);
  return result;
}


      /// <summary>
      /// Setting the text with FAutoExtract off only stores it and leaves any existing FInnerPart
      /// as it was.
      /// </summary>
      public virtual string Text{ [System.Diagnostics.DebuggerNonUserCode]set {

  FText = value;
  if ( FAutoExtract)
    FInnerPart = new TArithmPartList( FText, FAutoExtract);
                        }[System.Diagnostics.DebuggerNonUserCode] get { string result = FText; return result; } }



    /// <summary>
    /// Plain text puts its baseline at half its text height, so a 16-pixel line gives 8.
    /// </summary>
    public virtual int GetBaseLineFromTop( Borland.Vcl.TCanvas ACanvas)


{
  int result;

  if ( Extracted())
    result = FInnerPart.GetBaseLineFromTop(ACanvas);
  else
    result = ACanvas.TextHeight(FText) / 2;
  return result;
}


    public virtual int GetHeight( Borland.Vcl.TCanvas ACanvas)


{
  int result;

  if (FInnerPart != null)
    result = FInnerPart.GetHeight(ACanvas);
  else
    result = ACanvas.TextHeight(FText);
  return result;
}


    /// <summary>
    /// Plain text reports one pixel more than its measured width, so parts drawn side by side get a
    /// gap.
    /// </summary>
    public virtual int GetWidth( Borland.Vcl.TCanvas ACanvas)


{
  int result;

  if (FInnerPart != null)
    result = FInnerPart.GetWidth(ACanvas);
  else
    result = ACanvas.TextWidth(FText) + 1;
  return result;
}


    /// <summary>
    /// Y is the baseline, so plain text is drawn from Y minus its baseline offset to line up with
    /// neighbouring parts.
    /// </summary>
    public virtual void Write( Borland.Vcl.TCanvas ACanvas,  int X,  int Y)


{
  if (FInnerPart != null)
    FInnerPart.Write(ACanvas, X, Y);
  else
  {
    Y = Y - GetBaseLineFromTop(ACanvas);
    ACanvas.TextOut(X, Y, FText);
  }
}

[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType()
{
  __na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
  return result;
}


[TMethod(4)]
public static string ClassName(__na21253d601aa31a4612b438b Self)
{
  string result = TObjectHelper.ClassName(Self);
  return result;
}


    /// <summary>
    /// Plain parts contribute their raw text, and nested parts contribute their list's conversion.
    /// </summary>
    public virtual string ConvertToRTFFormat()


{
  string result;

  result = "";
  if (FInnerPart != null)
    result = result + FInnerPart.ConvertToRtfFormat();
  else
    result = result + FText;
  return result;
}

[TMethod(4)]
public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, [In] string Name)
{
  bool result = TObjectHelper.ClassNameIs(Self, Name);
  return result;
}

[TMethod(4)]
[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self)
{
  __na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(Self);
  return result;
}

[TMethod(4)]
public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
{
  Type result;
  result = TObjectHelper.ClassInfo(Self);
  return result;
}

[TMethod(4)]
public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
{
  bool result = TObjectHelper.InheritsFrom(Self, AClass);
  return result;
}

[TMethod(4)]
public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, [In] string AName)
{
  MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
  return result;
}

[TMethod(4)]
public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
{
  string result = TObjectHelper.MethodName(Self, ACode);
  return result;
}

      public object FieldAddress(string AName)
{
  return TObjectHelper.FieldAddress(this,AName);
}


public void Dispatch(ref object Message)
{
  TObjectHelper.Dispatch(this, ref Message);
}
static TArithmPart()
{
  RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ArithmeticString).TypeHandle);
}


}

/// <summary>
/// Ordered list of parts that also caches its combined measurements for the last font used.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("GalreTia.ArithmeticString")]
public class TArithmPartList : Galretia.TAdvList
   {
  /// <summary>
  /// fLastFont is the font the cached values were computed with; a value of -1 in the fLast fields
  /// means not yet computed.
  /// </summary>
  internal TFont fLastFont;
  internal int fLastHeight;
  internal int fLastWidth;
  internal int fLastBaseLineFromTop;
  internal int fLastBaseLineFromBottom;

    /// <summary>
    /// Clears every cached measurement when the new font differs from the last one.
    /// </summary>
    internal void CheckFont( TFont newFont)


{
  if (! CompareFontsForWidth(newFont))
    InitLastValues();
}


    /// <summary>
    /// Compares only Name, Size, Pitch and PixelsPerInch, so a change in any other font property
    /// does not clear the cache. A null font on either side always counts as different.
    /// </summary>
    internal bool CompareFontsForWidth( TFont newFont)


{
  bool result;

  if (newFont != null  &&  fLastFont != null)
    result = ((string.CompareOrdinal(newFont.Name, fLastFont.Name) == 0)  &&  (newFont.Size == fLastFont.Size)  &&  (newFont.Pitch == fLastFont.Pitch)  &&  (newFont.PixelsPerInch == fLastFont.PixelsPerInch));
  else
    result = false;
  return result;
}


    internal void InitLastValues()


{
  fLastHeight = -1;
  fLastWidth = -1;
  fLastBaseLineFromTop = -1;
  fLastBaseLineFromBottom = -1;
}


    /// <summary>
    /// Items that are not TArithmPart come back as null because of the as cast.
    /// </summary>
    internal TArithmPart Get( int Index)


{
  TArithmPart result;
  result = ((ArrayList)this)[Index] as TArithmPart;
  return result;
}


    internal void Put( int Index,  TArithmPart Item)


{
  ((ArrayList)this)[Index] = Item;
}


    /// <summary>
    /// Returns the 1-based position of the closer that balances an opener assumed to be already
    /// open, since the count starts at 1; it returns -1 if none is found. With "f{a}b" and Offset
    /// 3, the '}' at position 4 brings the count to zero, so the result is 4.
    /// </summary>
    internal int CorrespondingClosure( string Opener,  string Closer,  string Content, [DefaultParameterValue(1)] int Offset)


{
  int result;
  int i;
  int TheClosures;

  TheClosures = 1;
  result = -1;
  for (i = Offset; i <= (Content != null ? Content.Length : 0); i++)
  {
    if (Content[i - 1].ToString() == Closer)
    {
      TheClosures--;
      if ( TheClosures <= 0)
      {
        result = i;
        break;
      }
    }
    else if (Content[i - 1].ToString() == Opener)
    {
      TheClosures++;
    }
  }
  return result;
}


    /// <summary>
    /// Returns the smallest 1-based position at which any separator occurs in Content, or -1 if
    /// none occurs.
    /// </summary>
    internal int DelimPos( string[] Separators,  string Content)


{
  int result;
  int Position;
  int i;

  if (Separators != null)
    Separators = (string[])Separators.Clone();
  // Sentinel larger than any expected position; if it survives the loop, nothing was found.
  Position = 500000;
  for (i = 0; i <= (Separators != null ? Separators.Length : 0) - 1; i++)
  {
    result = Borland.Delphi.Units.System.Pos(Separators[i], Content);
    if (result > 0  &&  result < Position)
      Position = result;
  }
  if (Position == 500000)
    Position = -1;
  result = Position;
  return result;
}


    /// <summary>
    /// Consumes RestContent from the left until it is empty, adding one or more parts per pass.
    /// </summary>
    internal void ExtractArithmPart( string Content)


{
  int TheClose;
  int ACharPos;
  int BracketPos;
  string RestContent;
  bool isAroot;

  RestContent = Content;
  while ((RestContent != null ? (int?)RestContent.Length : default(int?)) > 0)
  {
    isAroot = false;
    // A group is a single letter immediately followed by '{', so its inner text begins at position
    // 3.
    if ((RestContent != null ? (int?)RestContent.Length : default(int?)) > 2  &&  RestContent[1] == '{')
      isAroot = true;
    if ( isAroot)
    {
      // For "f{a}b", TheClose is 4, the inner text is MidStr(…,3,1) = "a", and parsing resumes at
      // position 5 with "b".
      TheClose = CorrespondingClosure("{", "}", RestContent, 3);
      if (TheClose > -1)
      {
        switch (RestContent[0])
        {
          case 'a':
            Add(new TAbsolute(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          case 'b':
            Add(new TBrackets(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          case 'f':
            Add(new TFraction(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          case 'l':
            Add(new TSubScript(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          case 'r':
            Add(new TRoot(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          case 'u':
            Add(new TSuperScript(Borland.Vcl.Units.StrUtils.MidStr(RestContent, 3, TheClose - 3), true));
            break;
          // An unknown letter empties RestContent, and because the MidStr below then also yields
          // an empty string, parsing stops there.
          default:
            RestContent = "";
            break;
        }
        // Skips past the closing brace to continue with the remaining text.
        RestContent = Borland.Vcl.Units.StrUtils.MidStr(RestContent, TheClose + 1, (RestContent != null ? RestContent.Length : 0));
      }
      else
        RestContent = "";
    }
    else
    {
      // An operator is handled here only if it comes before the first '{', or if there is no brace
      // at all.
      ACharPos = DelimPos(ax.cOperators, RestContent);
      BracketPos = RestContent.IndexOf("{") + 1;
      if (ACharPos > 0  &&  (BracketPos == 0  ||  ACharPos < BracketPos))
      {
        if (! string.IsNullOrEmpty(Borland.Vcl.Units.StrUtils.LeftStr(RestContent, ACharPos - 1)))
          Add(new TArithmPart(Borland.Vcl.Units.StrUtils.LeftStr(RestContent, ACharPos - 1), false));
        // Any text before the operator has already been added as a plain part, and each operator
        // becomes its own one-character part.
        Add(new TOperator(Borland.Vcl.Units.StrUtils.MidStr(RestContent, ACharPos, 1), false));
        RestContent = Borland.Vcl.Units.StrUtils.MidStr(RestContent, ACharPos + 1, (RestContent != null ? RestContent.Length : 0));
      }
      else if (BracketPos > 2)
      {
        // The text stops two characters before '{', leaving the group letter out. For "ab{c}", "a"
        // is added and RestContent becomes "b{c}", which the next pass reads as a group.
        if (! string.IsNullOrEmpty(Borland.Vcl.Units.StrUtils.LeftStr(RestContent, BracketPos - 2)))
          Add(new TArithmPart(Borland.Vcl.Units.StrUtils.LeftStr(RestContent, BracketPos - 2), false));
        RestContent = Borland.Vcl.Units.StrUtils.MidStr(RestContent, BracketPos - 1, (RestContent != null ? RestContent.Length : 0));
      }
      else
      {
        // No operator or group ahead, or a '{' at position 1 or 2, so the whole remainder becomes
        // one plain part.
        Add(new TArithmPart(RestContent, false));
        RestContent = "";
      }
    }
  }
}


    /// <summary>
    /// The height is the tallest child. It is recomputed only when the cache is cleared or empty,
    /// and then stored together with the font used.
    /// </summary>
    internal int GetHeight( Borland.Vcl.TCanvas ACanvas)


{
  int result;
  int i;

  CheckFont(ACanvas.Font);
  if (fLastHeight > -1)
    result = fLastHeight;
  else
  {
    result = 0;
    for (i = 0; i <= Count - 1; i++)
      result = System.Math.Max(result, this[i].GetHeight(ACanvas));
    fLastFont.Assign(ACanvas.Font);
    fLastHeight = result;
  }
  return result;
}


    /// <summary>
    /// The width is the sum of all children's widths, matching how Write advances X.
    /// </summary>
    internal int GetWidth( Borland.Vcl.TCanvas ACanvas)


{
  int result;
  int i;

  CheckFont(ACanvas.Font);
  if (fLastWidth > -1)
    result = fLastWidth;
  else
  {
    result = 0;
    for (i = 0; i <= Count - 1; i++)
      result = result + this[i].GetWidth(ACanvas);
    fLastFont.Assign(ACanvas.Font);
    fLastWidth = result;
  }
  return result;
}


    /// <summary>
    /// The baseline offset from the top is the largest among the children, so every child can sit
    /// on one common baseline.
    /// </summary>
    internal int GetBaseLineFromTop( Borland.Vcl.TCanvas ACanvas)


{
  int result;
  int i;

  CheckFont(ACanvas.Font);
  if (fLastBaseLineFromTop > -1)
    result = fLastBaseLineFromTop;
  else
  {
    result = 0;
    for (i = 0; i <= Count - 1; i++)
      result = System.Math.Max(result, this[i].GetBaseLineFromTop(ACanvas));
    fLastFont.Assign(ACanvas.Font);
    fLastBaseLineFromTop = result;
  }
  return result;
}


    /// <summary>
    /// Takes the largest child depth below the baseline, computed as height minus baseline from
    /// top. A child 20 high with its baseline at 8 contributes 12.
    /// </summary>
    internal int GetBaseLineFromBottom( Borland.Vcl.TCanvas ACanvas)


{
  int result;
  int i;

  CheckFont(ACanvas.Font);
  if (fLastBaseLineFromBottom > -1)
    result = fLastBaseLineFromBottom;
  else
  {
    result = 0;
    for (i = 0; i <= Count - 1; i++)
      result = System.Math.Max(result, this[i].GetHeight(ACanvas) - this[i].GetBaseLineFromTop(ACanvas));
    fLastFont.Assign(ACanvas.Font);
    fLastBaseLineFromBottom = result;
  }
  return result;
}


    /// <summary>
    /// Value is parsed only when AutoExtract is true; otherwise the list starts empty.
    /// InitLastValues marks every cached measurement as not computed.
    /// </summary>
    public TArithmPartList( string Value, [DefaultParameterValue(false)] bool AutoExtract)


{
  fLastFont = new TFont();
  InitLastValues();
  if ( AutoExtract)
    ExtractArithmPart( Value);
}


      [IndexerName("Items")]
      [Browsable(false)]
      public TArithmPart this[ int Index] { [System.Diagnostics.DebuggerNonUserCode] get { TArithmPart result = Get(Index); return result; }[System.Diagnostics.DebuggerNonUserCode] set { Put(Index, value); } }


    /// <summary>
    /// Every child gets the same Y, used as the baseline, and X moves right by each child's width
    /// in turn.
    /// </summary>
    public void Write( Borland.Vcl.TCanvas ACanvas,  int X,  int Y)


{
  int i;

  for (i = 0; i <= Count - 1; i++)
  {
    this[i].Write(ACanvas, X, Y);
    X = X + this[i].GetWidth(ACanvas);
  }
}


    /// <summary>
    /// Concatenates each child's conversion in list order.
    /// </summary>
    public string ConvertToRtfFormat()


{
  string result;
  int i;

  result = "";
  for (i = 0; i <= Count - 1; i++)
    result = result + this[i].ConvertToRTFFormat();
  return result;
}

static TArithmPartList()
{
  RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ArithmeticString).TypeHandle);
}

}
}
