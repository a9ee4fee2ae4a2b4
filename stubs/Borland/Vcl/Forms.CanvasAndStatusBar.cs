// Stand-in for Borland.Vcl.Forms / Controls / ComCtrls of Delphi for .NET (see Forms.cs): the form
// metaclass with its CreateNew factory, the form's canvas and OnPaint, modal results, screen
// coordinates and the status bar with its panels. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>A modal result: an integer (mrOk = 1, ...).</summary>
	public partial struct TModalResult
	{
		public int Value;
		public static readonly TModalResult mrNone = (TModalResult)0, mrOk = (TModalResult)1;
		public static implicit operator int(TModalResult R) => R.Value;
		public static explicit operator TModalResult(int V) => new TModalResult { Value = V };
	}

	public partial class TCustomForm
	{
		/// <summary>How CreateNew makes the form.</summary>
		public enum __n0be0df517a220723ab663310 { doBlendForm }

		public TCanvas Canvas { get; } = new TCanvas();
		public TNotifyEvent OnPaint { get; set; }
		protected internal virtual void Paint() => OnPaint?.Invoke(this);
		[MessageMethod(15)] public virtual void WMPaint(ref TMessage Message) => Paint();
	}

	public partial class TForm
	{
		public class __n5b1e0a34e8ae09a62a0eb5a3 : TComponentClass
		{
			public static __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3();
			public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
			/// <summary>CreateNew: a form of this class without its layout.</summary>
			public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy = 0, TCustomForm.__n0be0df517a220723ab663310 CreateMode = default) =>
				Activator.CreateInstance(InstanceType, AOwner, Dummy);
		}
	}

	public partial class TControl
	{
		TPoint Origin() { int x = 0, y = 0; for (TControl c = this; c != null; c = c.Parent) { x += c.Left; y += c.Top; } return new TPoint(x, y); }
		public TPoint ClientToScreen(TPoint Point) { var o = Origin(); return new TPoint(Point.X + o.X, Point.Y + o.Y); }
		public TPoint ScreenToClient(TPoint Point) { var o = Origin(); return new TPoint(Point.X - o.X, Point.Y - o.Y); }
	}

	public partial class TStatusPanel : MarshalByRefObject
	{
		public string Text { get; set; } = "";
		public int Width { get; set; } = 50;
	}

	/// <summary>
	/// The panels of a status bar. The stand-in's layout reader skips collection items, so a panel is
	/// made when it is first asked for by index.
	/// </summary>
	public partial class TStatusPanels : MarshalByRefObject
	{
		readonly List<TStatusPanel> FItems = new List<TStatusPanel>();
		public TStatusPanel Add() { var p = new TStatusPanel(); FItems.Add(p); return p; }
		public TStatusPanel get_Items(int Index)
		{
			if (Index < 0) throw new ArgumentOutOfRangeException(nameof(Index));
			while (FItems.Count <= Index) Add();
			return FItems[Index];
		}
	}

	public partial class TStatusBar : TWinControl
	{
		public TStatusBar(Component AOwner) : base(AOwner) { SetBounds(0, 0, 0, 19); Align = TAlign.alBottom; }
		public TStatusPanels Panels { get; } = new TStatusPanels();
	}
}
