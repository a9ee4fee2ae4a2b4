// Stand-in for the VCL screen's active form (TScreen.ActiveForm): the form shown last on the thread and its change event.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public partial class TCustomForm
	{
	}

	public partial class TForm
	{
	}

	public partial class TScreen
	{
		[ThreadStatic] static TCustomForm FActiveForm;
		[ThreadStatic] static TNotifyEvent FOnActiveFormChange;
		/// <summary>The form shown last on this thread (the one a user would be working in; modal loops and message queues are per thread here).</summary>
		public TCustomForm ActiveForm { get => FActiveForm; set { FActiveForm = value; FOnActiveFormChange?.Invoke(this); } }
		/// <summary>Raised when another form becomes the active one (on this thread).</summary>
		public TNotifyEvent OnActiveFormChange { get => FOnActiveFormChange; set => FOnActiveFormChange = value; }
	}
}
