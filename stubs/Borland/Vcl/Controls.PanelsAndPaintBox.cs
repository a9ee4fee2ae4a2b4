// Stand-in for Borland.Vcl.Controls / ExtCtrls / StrUtils / TypInfo of Delphi for .NET (see Controls.cs,
// StdCtrls.cs, Units.cs): margins, panel bevels, the flow panel, the paint box and a bitmap's handle
// (032's connection selector), rectangles made from their sides and Format with one argument.
// Nothing is drawn.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }

	public partial struct TRect
	{
		public TRect(int Left, int Top, int Right, int Bottom) { this.Left = Left; this.Top = Top; this.Right = Right; this.Bottom = Bottom; }
	}

	public partial class TMargins : MarshalByRefObject
	{
		public int Left = 3, Top = 3, Right = 3, Bottom = 3;
	}

	public partial class TControl
	{
		public TMargins Margins { get; } = new TMargins();
	}

	public partial class TCustomPanel
	{
		public TBevelCut BevelInner { get; set; }
		public TBevelCut BevelOuter { get; set; } = TBevelCut.bvRaised;
	}

	/// <summary>A panel that flows its controls in rows (no layout is worked out here).</summary>
	public partial class TFlowPanel : TCustomPanel
	{
		public TFlowPanel(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A control whose picture its OnPaint handler draws.</summary>
	public partial class TPaintBox : TGraphicControl
	{
		public TPaintBox(Component AOwner) : base(AOwner) { SetBounds(0, 0, 105, 105); }
		public TNotifyEvent OnPaint { get; set; }
		protected internal override void Paint() => OnPaint?.Invoke(this);
	}

	public partial class TBitmap
	{
		IntPtr FHandle;
		/// <summary>The bitmap's GDI handle (e.g. from LoadBitmap).</summary>
		public IntPtr Handle { get => FHandle; set { FHandle = value; Changed(); } }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>Format with a single argument.</summary>
		public static string Format(string Fmt, object Arg) => Format(Fmt, new[] { Arg });
	}

	public sealed partial class StrUtils
	{
		/// <summary>The last ACount characters of AText (all of it when shorter).</summary>
		public static string RightStr(string AText, int ACount) { AText = AText ?? ""; return ACount <= 0 ? "" : AText.Substring(global::System.Math.Max(0, AText.Length - ACount)); }
	}

	public sealed partial class TypInfo
	{
		/// <summary>The name of the enumeration value Value of type TypeInfo.</summary>
		public static string GetEnumName(Type TypeInfo, int Value) => Enum.GetName(TypeInfo, Enum.ToObject(TypeInfo, Value)) ?? "";
	}
}
