// Stand-in for the message numbers of Borland.Vcl.Units.Windows that 027 posts (a piece of the parts'
// partial Windows class, compiled into the main library).
namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		internal const uint EM_SETSEL = 0x00B1;
	}
}
