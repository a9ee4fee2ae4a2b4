// Stand-in for the Win32 constants of Borland.Vcl.Units.Windows that 031 uses and no part declares
// (compiled into the main library as a piece of the parts' partial Windows class).
namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		internal const int VK_LEFT = 0x25, VK_UP = 0x26, VK_RIGHT = 0x27, VK_DOWN = 0x28;
		internal const int RGN_AND = 1;
		internal const int LOGPIXELSX = 88;
	}
}
