// Stand-in for TApplication.MainFormOnTaskBar of Borland.Vcl.Forms (set by the library interface program, 030).
namespace Borland.Vcl
{
	public partial class TApplication
	{
		public bool MainFormOnTaskBar { get; set; }
	}
}
