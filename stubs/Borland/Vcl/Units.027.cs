// Stand-in for the message numbers of the Messages and Controls units that 027's controls handle.
using System;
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
		public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrYes = 6, mrNo = 7;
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

	public partial class TCanvas
	{
		public void Polygon(TPoint[] Points) { }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>StrToFloat without the exception (see Units.021.cs).</summary>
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
