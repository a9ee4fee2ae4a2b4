// Stand-in for Borland.Vcl.Graphics of Delphi for .NET (see Graphics.cs): graphics with a size,
// metafiles and their canvases (031's print preview pages), pen modes and the members that copy pens,
// brushes and canvases. Nothing is recorded or drawn.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TPenMode { pmBlack, pmWhite, pmNop, pmNot, pmCopy, pmNotCopy, pmMergePenNot, pmMaskPenNot, pmMergeNotPen, pmMaskNotPen, pmMerge, pmNotMerge, pmMask, pmNotMask, pmXor, pmNotXor }

	public partial struct TRect
	{
		public TPoint TopLeft { get => new TPoint(Left, Top); set { Left = value.X; Top = value.Y; } }
		public TPoint BottomRight { get => new TPoint(Right, Bottom); set { Right = value.X; Bottom = value.Y; } }
	}

	public partial class TPen
	{
		TPenMode FMode = TPenMode.pmCopy;
		public TPenMode Mode { get => FMode; set { FMode = value; Changed(); } }
		public void Assign(TPen Source) { FColor = Source.FColor; FWidth = Source.FWidth; FStyle = Source.FStyle; FMode = Source.FMode; Changed(); }
	}

	public partial class TBrush
	{
		public void Assign(TBrush Source) { FColor = Source.FColor; FStyle = Source.FStyle; FBitmap = Source.FBitmap; Changed(); }
	}

	public partial class TFont
	{
		public int PixelsPerInch { get; set; } = 96;
	}

	public partial class TCanvas
	{
		/// <summary>Raster operation of CopyRect (cmSrcCopy).</summary>
		public int CopyMode = 0x00CC0020;
		public virtual void CreateHandle() { }
		public virtual void Changing() { }
		public void Draw(int X, int Y, TGraphic Graphic) { }
		public void Draw(int X, int Y, TBitmap Graphic) { }
		public void StretchDraw(TRect Rect, TGraphic Graphic) { }
	}

	/// <summary>A picture with a size.</summary>
	public partial class TGraphic : MarshalByRefObject, IDisposable
	{
		public int Width { get; set; }
		public int Height { get; set; }
		public virtual void Dispose() { }
	}

	/// <summary>An enhanced metafile: only its size is kept.</summary>
	public partial class TMetafile : TGraphic { }

	/// <summary>The canvas that records drawing into a metafile (nothing is recorded here).</summary>
	public partial class TMetafileCanvas : TCanvas
	{
		public class __nf8e25ed52e9c53b7556c0bda : __na21253d601aa31a4612b438b
		{
			public static __nf8e25ed52e9c53b7556c0bda __nb235c1e93c71e7796b98d39c = new __nf8e25ed52e9c53b7556c0bda();
			public __nf8e25ed52e9c53b7556c0bda() { FInstanceTypeHandle = typeof(TMetafileCanvas).TypeHandle; }
		}

		/// <summary>Creation flags of CreateWithComment.</summary>
		public enum __n9598f66a9c9815cfb7198fd8 { }

		public TMetafileCanvas(TMetafile AMetafile, IntPtr ReferenceDevice) { }
		public TMetafileCanvas(TMetafile AMetafile, IntPtr ReferenceDevice, string CreatedBy, string Description, __n9598f66a9c9815cfb7198fd8 Flags = default) : this(AMetafile, ReferenceDevice) { }
	}
}
