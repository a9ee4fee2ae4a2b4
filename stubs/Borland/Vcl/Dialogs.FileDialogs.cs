// Stand-in for the VCL file dialogs that 027 opens (Dialogs unit). Nothing is shown: Execute raises
// OnShow (where a user would pick a file) and OnClose, and answers whether a file name was chosen.
using System.ComponentModel;

namespace Borland.Vcl
{
	public partial class TOpenDialog : Component
	{
		public TOpenDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public string FileName { get; set; } = "";
		public string InitialDir { get; set; } = "";
		public string Filter { get; set; } = "";
		public string DefaultExt { get; set; } = "";
		public string Title { get; set; } = "";
		public TNotifyEvent OnShow { get; set; }
		public TNotifyEvent OnClose { get; set; }
		public virtual bool Execute()
		{
			OnShow?.Invoke(this);
			OnClose?.Invoke(this);
			return !string.IsNullOrEmpty(FileName);
		}
	}

	public partial class TSaveDialog : TOpenDialog
	{
		public TSaveDialog(Component AOwner) : base(AOwner) { }
	}
}
