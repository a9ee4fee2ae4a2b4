// Stand-in for the VCL form constructors that 027's forms call: CreateNew with its create mode.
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
		/// <summary>The form shown last on this thread (the one a user would be working in; modal loops and message queues are per thread here).</summary>
		public TCustomForm ActiveForm { get => FActiveForm; set => FActiveForm = value; }
	}
}
