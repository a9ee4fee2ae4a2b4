using GalreTia.UBSM.Units;
using GalreTia.Units;
namespace GalreTia.UBSM.Units {
	/// <summary>
	/// This unit contains a class to generate an output XML file.
	/// </summary>
	public sealed class XML {
	}
}
