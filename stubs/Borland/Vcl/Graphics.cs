// Stand-in for Borland.Vcl.Graphics / ImgList / Types of Delphi for .NET: colours, points, rects, a
// canvas that draws nothing, bitmaps and image lists that keep sizes and counts only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TColor : int
	{
		clBlack = 0, clMaroon = 0x80, clGreen = 0x8000, clOlive = 0x8080, clNavy = 0x800000, clPurple = 0x800080, clTeal = 0x808000,
		clGray = 0x808080, clSilver = 0xC0C0C0, clRed = 0xFF, clLime = 0xFF00, clYellow = 0xFFFF, clBlue = 0xFF0000, clFuchsia = 0xFF00FF,
		clAqua = 0xFFFF00, clWhite = 0xFFFFFF, clNone = 0x1FFFFFFF, clDefault = 0x20000000,
		clScrollBar = unchecked((int)0xFF000000), clBackground = unchecked((int)0xFF000001), clWindow = unchecked((int)0xFF000005),
		clWindowText = unchecked((int)0xFF000008), clHighlight = unchecked((int)0xFF00000D), clHighlightText = unchecked((int)0xFF00000E),
		clBtnFace = unchecked((int)0xFF00000F), clBtnShadow = unchecked((int)0xFF000010), clGrayText = unchecked((int)0xFF000011),
		clBtnText = unchecked((int)0xFF000012), clBtnHighlight = unchecked((int)0xFF000014), cl3DDkShadow = unchecked((int)0xFF000015),
		cl3DLight = unchecked((int)0xFF000016), clInfoBk = unchecked((int)0xFF000018), clHotLight = unchecked((int)0xFF00001A),
	}

	public partial struct TPoint
	{
		public int X, Y;
		public TPoint(int X, int Y) { this.X = X; this.Y = Y; }
	}

	public partial struct TSize
	{
		public int cx, cy;
		public int Width => cx;
		public int Height => cy;
		public static TSize Create(int cx, int cy) => new TSize { cx = cx, cy = cy };
	}

	public partial struct TRect
	{
		public int Left, Top, Right, Bottom;
		public static TRect Create(int Left, int Top, int Right, int Bottom) => new TRect { Left = Left, Top = Top, Right = Right, Bottom = Bottom };
		public int GetWidth() => Right - Left;
		public int GetHeight() => Bottom - Top;
	}

	public enum TBrushStyle { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }
	public enum TPenStyle { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }
	[Flags] public enum TFontStyles { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
	public enum TTransparentMode { tmAuto, tmFixed }
	public enum TBitmapHandleType { bmDIB, bmDDB }

	/// <summary>Base of fonts, pens and brushes: OnChange after a change.</summary>
	public partial class TGraphicsObject : MarshalByRefObject
	{
		public TNotifyEvent OnChange;
		protected void Changed() => OnChange?.Invoke(this);
	}

	public partial class TFont : TGraphicsObject
	{
		TColor FColor = TColor.clWindowText; string FName = "Tahoma"; int FSize = 8; TFontStyles FStyle;
		public TColor Color { get => FColor; set { FColor = value; Changed(); } }
		public string Name { get => FName; set { FName = value; Changed(); } }
		public int Size { get => FSize; set { FSize = value; Changed(); } }
		public TFontStyles Style { get => FStyle; set { FStyle = value; Changed(); } }
		/// <summary>
		/// The 96 is fixed here, unlike the VCL, which uses the font's PixelsPerInch. For example,
		/// Size 8 gives -(768 + 36) / 72 = -11, and setting Height -11 gives 792 / 96 = 8.
		/// </summary>
		public int Height { get => -(FSize * 96 + 36) / 72; set => Size = -value * 72 / 96; }
		public void Assign(TFont Source) { if (Source == null) return; FColor = Source.FColor; FName = Source.FName; FSize = Source.FSize; FStyle = Source.FStyle; Changed(); }
	}

	public partial class TPen : TGraphicsObject
	{
		TColor FColor = TColor.clBlack; int FWidth = 1; TPenStyle FStyle;
		public TColor Color { get => FColor; set { FColor = value; Changed(); } }
		public int Width { get => FWidth; set { FWidth = value; Changed(); } }
		public TPenStyle Style { get => FStyle; set { FStyle = value; Changed(); } }
	}

	public partial class TBrush : TGraphicsObject
	{
		TColor FColor = TColor.clWhite; TBrushStyle FStyle; TBitmap FBitmap;
		public TColor Color { get => FColor; set { FColor = value; Changed(); } }
		public TBrushStyle Style { get => FStyle; set { FStyle = value; Changed(); } }
		public TBitmap Bitmap { get => FBitmap; set { FBitmap = value; Changed(); } }
	}

	/// <summary>A canvas that keeps its pen, brush, font and pen position and draws nothing.</summary>
	public partial class TCanvas : MarshalByRefObject
	{
		/// <summary>Character cell the stand-in measures text with (no fonts are rendered).</summary>
		public const int CharWidth = 6, LineHeight = 13;
		TFont FFont = new TFont();
		public TBrush Brush = new TBrush();
		public TPen Pen = new TPen();
		public TPoint PenPos;
		public IntPtr Handle = IntPtr.Zero;
		public TFont Font { get => FFont; set => FFont.Assign(value); }
		public void FillRect(TRect Rect) { }
		public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source) { }
		public void Rectangle(int X1, int Y1, int X2, int Y2) { }
		public void MoveTo(int X, int Y) => PenPos = new TPoint(X, Y);
		public void LineTo(int X, int Y) => PenPos = new TPoint(X, Y);
		public void TextOut(int X, int Y, string Text) { }
		/// <summary>
		/// The width is 6 per character whatever the font, so "abc" measures 18 and null measures
		/// 0; the VCL measures the text with the selected font.
		/// </summary>
		public int TextWidth(string Text) => (Text ?? "").Length * CharWidth;
		public int TextHeight(string Text) => LineHeight;
	}

	/// <summary>A bitmap with a size and a canvas; OnChange after its size or content changes.</summary>
	public partial class TBitmap : MarshalByRefObject, IDisposable
	{
		int FWidth, FHeight; TCanvas FCanvas;
		public TNotifyEvent OnChange;
		public TColor TransparentColor = TColor.clOlive;
		public TTransparentMode TransparentMode;
		public TBitmapHandleType HandleType;
		public bool Monochrome;
		public IntPtr Palette;
		public bool Transparent;
		public int Width { get => FWidth; set { if (FWidth != value) { FWidth = value; Changed(); } } }
		public int Height { get => FHeight; set { if (FHeight != value) { FHeight = value; Changed(); } } }
		public bool Empty => FWidth == 0 || FHeight == 0;
		public TCanvas Canvas => FCanvas ?? (FCanvas = new TCanvas());
		/// <summary>
		/// Only the size, TransparentColor, TransparentMode and Monochrome are copied; the VCL also
		/// copies the image itself and its other settings.
		/// </summary>
		public void Assign(TBitmap Source)
		{
			FWidth = Source?.FWidth ?? 0; FHeight = Source?.FHeight ?? 0;
			if (Source != null) { TransparentColor = Source.TransparentColor; TransparentMode = Source.TransparentMode; Monochrome = Source.Monochrome; }
			Changed();
		}
		public void Dormant() { }
		protected void Changed() => OnChange?.Invoke(this);
		public void Free() => Dispose();
		public void Dispose() { }
	}

	/// <summary>An image list of equal-sized images; only the count is kept.</summary>
	public partial class TCustomImageList : Component
	{
		/// <summary>Creation flags of CreateSize (unused here).</summary>
		public partial struct __nd949bbf04837c28ed2eea5b7 { }

		protected internal bool Disposed_;
		int FCount;
		public int Width = 16, Height = 16;
		public IntPtr Handle = IntPtr.Zero;
		public TCustomImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public TCustomImageList(int AWidth, int AHeight, __nd949bbf04837c28ed2eea5b7 Flags) { Width = AWidth; Height = AHeight; }
		public int Count => FCount;
		public int Add(TBitmap Image, TBitmap Mask) => FCount++;
		public void ReplaceMasked(int Index, TBitmap NewImage, TColor MaskColor) { if (Index < 0 || Index >= FCount) throw new ArgumentOutOfRangeException(nameof(Index)); }
		public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled) { }
		public virtual void Destroy() { }
		protected override void Dispose(bool disposing) { if (disposing) Destroy(); base.Dispose(disposing); }
		public void Free() => Dispose();
	}

	public partial class TImageList : TCustomImageList
	{
		public partial class __n6a3de0c6b26c381257b02469 : __na21253d601aa31a4612b438b
		{
			public static __n6a3de0c6b26c381257b02469 __nb235c1e93c71e7796b98d39c = new __n6a3de0c6b26c381257b02469 { FInstanceTypeHandle = typeof(TImageList).TypeHandle };
			public virtual object __n44d8890f883820620ec58307(Component AOwner) => new TImageList(AOwner);
		}
		public TImageList(Component AOwner) : base(AOwner) { }
		public TImageList(int AWidth, int AHeight, __nd949bbf04837c28ed2eea5b7 Flags) : base(AWidth, AHeight, Flags) { }
	}
}
