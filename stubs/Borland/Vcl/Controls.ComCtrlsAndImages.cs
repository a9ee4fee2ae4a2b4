// Stand-in for the Borland.Vcl pieces the section and material library (024) uses beyond the others: the image's
// and picture's values, ComCtrls' TTabControl and TTreeView, ActnList's TAction, the owner-draw state and list
// sort types, window creation hooks, combo box drawing. Plain: values and events only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TOwnerDrawStates { odSelected, odGrayed, odDisabled, odChecked, odFocused, odDefault, odHotLight, odInactive, odNoAccel, odNoFocusRect, odReserved1, odReserved2, odComboBoxEdit }
	public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);

	public partial class TAction : TCustomAction
	{
		public TAction(Component AOwner) : base(AOwner) { }
	}

	public partial class TWMSize : TMessage
	{
		public TWMSize() { }
		public TWMSize(TMessage M) : base(M) { }
	}

	public partial class TPicture
	{
		public TBitmap Bitmap { get; set; } = new TBitmap();
		public TNotifyEvent OnChange { get; set; }
	}

	public partial class TImage : TGraphicControl
	{
		public bool Stretch { get; set; }
		public bool Center { get; set; }
		public bool Transparent { get; set; }
	}

	public partial class TTabControl : TWinControl
	{
		public TTabControl(Component AOwner) : base(AOwner) { }
		public int TabIndex { get; set; } = -1;
	}

	public partial class TTreeView : TWinControl
	{
		public TTreeView(Component AOwner) : base(AOwner) { }
	}

	public partial struct TCreateParams
	{
		public string Caption;
		public int ExStyle, Width, Height;
	}

	public partial class TDragObject { }

	public partial class TControl
	{
		protected internal virtual void SetEnabled(bool Value) => Enabled = Value;
	}

	public partial class TComboBox
	{
		public int DropDownCount { get; set; } = 8;
		protected internal virtual void SetDropDownCount(int Value) => DropDownCount = Value;
		/// <summary>Owner drawing of an item; nothing is drawn here.</summary>
		protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State) { }
	}

	public partial class TWinControl
	{
		/// <summary>Makes the window now (on this thread, whose queue then gets its messages).</summary>
		public void HandleNeeded() { var h = Handle; }
		/// <summary>The window is made (nothing calls it here: handles are handed out on demand).</summary>
		protected virtual void CreateWnd() { }
		protected virtual void CreateParams(ref TCreateParams Params) { }

	}
}

namespace Borland.Delphi.Classes { /// <summary>Unit name the code imports; its classes are in Borland.Vcl.</summary>
	public static partial class Unit { } }
namespace Borland.Delphi.SysUtils { /// <summary>Unit name the code imports; its routines are in Borland.Vcl.Units.SysUtils.</summary>
	public static partial class Unit { } }
namespace Borland.Delphi.Exceptions { /// <summary>Unit name the code imports.</summary>
	public static partial class Unit { } }
namespace Borland.Delphi.Types { /// <summary>Unit name the code imports; its types are in Borland.Vcl.</summary>
	public static partial class Unit { } }
