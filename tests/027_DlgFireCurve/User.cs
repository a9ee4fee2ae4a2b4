using System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Tests.DlgFireCurve
{
	/// <summary>
	/// Acts as the user of the next modal dialog: a message posted now is delivered while ShowModal
	/// runs, and then Act gets the form shown (Screen.ActiveForm) to type into and click.
	/// </summary>
	public sealed class User<TDialog> : IDisposable where TDialog : TCustomForm
	{
		readonly TApplicationEvents Events = new TApplicationEvents(null);
		readonly TPanel Target = new TPanel(null);
		public TDialog Seen;

		public User(Action<TDialog> Act)
		{
			Events.OnMessage = (ref tagMSG Msg, ref bool Handled) =>
			{
				if (Msg.hwnd != Target.Handle) return;
				Handled = true;
				Seen = (TDialog)Forms.Screen.ActiveForm;
				Act(Seen);
			};
			MessageQueue.Post(Target.Handle, 0x0400, IntPtr.Zero, IntPtr.Zero);
		}

		public void Dispose() { Events.Dispose(); Target.Free(); }
	}
}
