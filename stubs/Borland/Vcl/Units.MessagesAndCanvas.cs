// Stand-in for the pieces of the VCL units (Messages, Controls, Graphics, Classes, SysUtils, Dialogs,
// Menus, Clipbrd) that 027 calls: message numbers, conversions, canvas, strings, clipboard text.
using System;
using System.Collections.Generic;
namespace Borland.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONDBLCLK = 0x0203;
	}

	public sealed partial class Controls
	{
		public const int CM_MOUSEENTER = 0xB000 + 19;
		public const int CM_MOUSELEAVE = 0xB000 + 20;
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Controls
	{
		public const int mrOk = 1;
		public const TCursor crDefault = TCursor.crDefault, crHandPoint = TCursor.crHandPoint;
	}
}

namespace Borland.Delphi
{
	public partial struct LongBool
	{
		public static explicit operator int(LongBool v) => v.Value;
	}
}

namespace Borland.Vcl
{
	/// <summary>A margin's size (an integer).</summary>
	public partial struct TMarginSize
	{
		public int Value;
		public static explicit operator TMarginSize(int v) => new TMarginSize { Value = v };
		public static implicit operator int(TMarginSize v) => v.Value;
	}

	/// <summary>The class-level constructors of Exception (CreateFmt, CreateRes, ...) for a class reference.</summary>
	public static partial class ExceptionHelper
	{
		static Exception Make(Borland.Delphi.TClass AClass, string Msg) => (Exception)Activator.CreateInstance(AClass.InstanceType, Msg);
		public static Exception CreateFmt(Borland.Delphi.TClass AClass, string Msg, object[] Args) => Make(AClass, Units.SysUtils.Format(Msg, Args));
		public static Exception CreateHelp(Borland.Delphi.TClass AClass, string Msg, int AHelpContext) => Make(AClass, Msg);
		public static Exception CreateFmtHelp(Borland.Delphi.TClass AClass, string Msg, object[] Args, int AHelpContext) => Make(AClass, Units.SysUtils.Format(Msg, Args));
		public static Exception CreateRes(Borland.Delphi.TClass AClass, string Msg) => Make(AClass, Msg);
		public static Exception CreateResFmt(Borland.Delphi.TClass AClass, string Msg, object[] Args) => Make(AClass, Units.SysUtils.Format(Msg, Args));
	}

	public partial class TImageList
	{
		/// <summary>Image Index as a bitmap of the list's size (no pixels are kept here).</summary>
		public void GetBitmap(int Index, TBitmap Image) { Image.Width = Width; Image.Height = Height; }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>StrToFloat without the exception (see Units.StringAndFloatRoutines.cs).</summary>
		public static bool TryStrToFloat(string S, out double Value)
		{
			try { Value = StrToFloat(S); return true; }
			catch (FormatException) { Value = 0; return false; }
		}
		public static int CompareStr(string S1, string S2) => string.CompareOrdinal(S1, S2);
		public static string UpperCase(string S) => (S ?? "").ToUpperInvariant();
		public static string GUIDToString(Guid G) => G.ToString("B").ToUpperInvariant();
	}
}

namespace Borland.Vcl
{
	/// <summary>WM_MENUSELECT's fields, read from a message.</summary>
	public partial struct TWMMenuSelect
	{
		public int Msg;
		public ushort IDItem, MenuFlag;
		public IntPtr Menu;
		public static explicit operator TWMMenuSelect(TMessage M) => new TWMMenuSelect
		{
			Msg = M.Msg,
			IDItem = (ushort)(M.WParam.ToInt64() & 0xFFFF),
			MenuFlag = (ushort)((M.WParam.ToInt64() >> 16) & 0xFFFF),
			Menu = M.LParam
		};
	}

	public partial class TControl
	{
		public IntPtr Perform(uint Msg, IntPtr WParam, IntPtr LParam) => Perform((int)Msg, WParam, LParam);
	}

	public partial class TWinControl
	{
		public bool DoubleBuffered { get; set; }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Menus
	{
		/// <summary>The application's popup list (the window popup menus send their messages to).</summary>
		public static TPopupList PopupList = new TPopupList();
	}
}

namespace Borland.Vcl
{
	public partial struct TPoint
	{
		public static TPoint Create(int X, int Y) => new TPoint(X, Y);
	}

	public partial struct TRect
	{
		public bool Contains(TPoint P) => Contains(P.X, P.Y);
		public bool Contains(int X, int Y) => X >= Left && X < Right && Y >= Top && Y < Bottom;
	}

	public enum TPixelFormat { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }

	public partial class TBitmap
	{
		public TPixelFormat PixelFormat { get; set; } = TPixelFormat.pfDevice;
		public void SetSize(int AWidth, int AHeight) { Width = AWidth; Height = AHeight; }
	}

	public partial class TFont
	{
		/// <summary>The text's angle in tenths of a degree.</summary>
		public int Orientation { get; set; }
	}

	public partial class TCanvas
	{
		/// <summary>The area drawing reaches (no clipping region is set here).</summary>
		public TRect ClipRect { get; set; } = TRect.Create(0, 0, 0, 0);
		public void Polygon(TPoint[] Points) { }
		readonly Dictionary<(int, int), TColor> FPixels = new Dictionary<(int, int), TColor>();
		public TColor get_Pixels(int X, int Y) => FPixels.TryGetValue((X, Y), out var c) ? c : TColor.clWhite;
		public void set_Pixels(int X, int Y, TColor Value) => FPixels[(X, Y)] = Value;
	}

	public partial class TStrings
	{
		public int UpdateCount { get; private set; }
		public void BeginUpdate() => UpdateCount++;
		public void EndUpdate() => UpdateCount--;
	}

	public partial class TComboBox
	{
		public void Clear() { Items.Clear(); ItemIndex = -1; }
	}

	public partial class TPanel
	{
		/// <summary>Frees the components the panel owns.</summary>
		public void DestroyComponents()
		{
			for (int i = TComponentHelper.get_ComponentCount(this) - 1; i >= 0; i--)
				TComponentHelper.get_Components(this, i).Dispose();
		}
	}

	public partial class TControl
	{
		/// <summary>Puts the control first among its parent's controls (behind the others).</summary>
		public void SendToBack() { if (FParent != null) { FParent.FControls.Remove(this); FParent.FControls.Insert(0, this); } }
	}

	public partial class TPopupMenu
	{
		/// <summary>Shows the menu at a screen point: raises OnPopup (nothing is shown here).</summary>
		public void Popup(int X, int Y) => OnPopup?.Invoke(this);
	}

	[Flags] public enum TOpenOptions { ofReadOnly = 1, ofOverwritePrompt = 2, ofHideReadOnly = 4, ofNoChangeDir = 8, ofPathMustExist = 0x800, ofFileMustExist = 0x1000 }

	public partial class TOpenDialog
	{
		public TOpenOptions Options { get; set; } = TOpenOptions.ofHideReadOnly;
	}

	/// <summary>Opening and clearing the clipboard (its text: Forms.CreateModeAndClipboard.cs).</summary>
	public partial class TClipboard
	{
		public void Open() { }
		public void Close() { }
		public void Clear() => AsText = "";
		public void SetTextBuf(string Buffer) => AsText = Buffer;
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Graphics
	{
		public const TColor clGrayText = TColor.clGrayText;
	}

	/// <summary>Unit classes the dialogs' units start.</summary>
	public sealed partial class Variants { }
	public sealed partial class ComCtrls { }
}

namespace Borland.Vcl
{
	public partial class TControl
	{
		/// <summary>The help topic of the control (its help button asks the application for it).</summary>
		public int HelpContext { get; set; }
	}

	public partial class TApplication
	{
		/// <summary>The help topic asked for last (no help viewer is here).</summary>
		public int LastHelpContext { get; private set; }
		public bool HelpContext(int Context) { LastHelpContext = Context; return true; }
	}
}
