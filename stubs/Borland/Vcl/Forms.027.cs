// Stand-in for the VCL form constructors that 027's forms call: CreateNew with its create mode.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
	public partial class TCustomForm
	{
		/// <summary>CreateNew: a form without its layout (the create mode changes nothing here).</summary>
		public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 CreateMode) : this(AOwner, Dummy) { }
	}

	public partial class TForm
	{
		public TForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }
	}

	public partial class TScreen
	{
		[ThreadStatic] static TCustomForm FActiveForm;
		/// <summary>The form shown last on this thread (the one a user would be working in; modal loops and message queues are per thread here).</summary>
		public TCustomForm ActiveForm { get => FActiveForm; set => FActiveForm = value; }
	}
}
