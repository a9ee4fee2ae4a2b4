// Stand-in for the VCL form state (Borland.Vcl.Forms): the state flags of a form, fsModal while ShowModal runs.
namespace Borland.Vcl
{
	[System.Flags] public enum TFormState { fsCreating = 1, fsVisible = 2, fsShowing = 4, fsModal = 8, fsCreatedMDIChild = 16, fsActivated = 32 }

	public partial class TCustomForm
	{
		public TFormState FormState { get; protected internal set; }
	}

	public partial class TLabel
	{
		public bool Transparent { get; set; }
	}
}
