using System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Tests.DlgFireCurve
{
	/// <summary>
	/// Acts as the user of the next modal dialog of type TDialog: once that form is shown (the active
	/// form), a message is posted that ShowModal delivers, and then Act gets the form to type into and
	/// click. The target's window is made at once on the test's thread: the message hook hears every
	/// thread's messages, and a handle first asked for there would land in another thread's queue.
	/// </summary>
	public sealed class User<TDialog> : IDisposable where TDialog : TCustomForm
	{
		readonly TApplicationEvents Events = new TApplicationEvents(null);
		readonly TPanel Target = new TPanel(null);
		readonly TNotifyEvent Before = Forms.Screen.OnActiveFormChange;
		readonly IntPtr Window;
		public TDialog Seen;

		public User(Action<TDialog> Act)
		{
			Window = Target.Handle;
			Events.OnMessage = (ref tagMSG Msg, ref bool Handled) =>
			{
				if (Msg.hwnd != Window) return;
				Handled = true;
				Act(Seen);
			};
			Forms.Screen.OnActiveFormChange = s =>
			{
				Before?.Invoke(s);
				if (Seen != null || !(Forms.Screen.ActiveForm is TDialog d)) return;
				Seen = d;
				MessageQueue.Post(Window, 0x0400, IntPtr.Zero, IntPtr.Zero);
			};
		}

		public void Dispose() { Forms.Screen.OnActiveFormChange = Before; Events.Dispose(); Target.Free(); }
	}
}
