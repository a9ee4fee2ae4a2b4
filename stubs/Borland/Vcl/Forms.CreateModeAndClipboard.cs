// Stand-in for the Borland.Vcl form pieces the section and material library (024) names: CreateNew with a
// creation mode, its default constant, the combo box class reference, the WM_USER base of the private
// messages, and the Clipbrd unit.
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public partial class TCustomForm
	{
		/// <summary>CreateNew with a creation mode: a form without its layout.</summary>
		public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 Mode) : this(AOwner, Dummy) { }
	}

	public partial class TForm
	{
		public TForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 Mode) : base(AOwner, Dummy, Mode) { }
	}

	/// <summary>The constants of the forms unit: the default creation mode.</summary>
	public static partial class __se6b89626c3be1d6233ffd08e
	{
		public const TCustomForm.__n0be0df517a220723ab663310 __s71702401807c30980b7bd094 = TCustomForm.__n0be0df517a220723ab663310.doBlendForm;
	}

	public partial class TComboBox
	{
		public partial class __nc661df2845af8e87fc34a356 : TComponentClass
		{
			public static __nc661df2845af8e87fc34a356 __nb235c1e93c71e7796b98d39c = new __nc661df2845af8e87fc34a356();
			public __nc661df2845af8e87fc34a356() { FInstanceTypeHandle = typeof(TComboBox).TypeHandle; }
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_SIZE = 0x0005, WM_USER = 0x0400;
	}

	/// <summary>The Clipbrd unit: the clipboard holds text for this process.</summary>
	public sealed partial class Clipbrd
	{
		static readonly TClipboard FClipboard = new TClipboard();
		public static TClipboard Clipboard() => FClipboard;
	}
}

namespace Borland.Vcl
{
	public partial class TClipboard
	{
		string FText = "";
		public string AsText { get => FText; set => FText = value ?? ""; }
		/// <summary>Only text is held: CF_TEXT (1) is available when there is some.</summary>
		public bool HasFormat(int Format) => Format == 1 && FText != "";
	}
}
