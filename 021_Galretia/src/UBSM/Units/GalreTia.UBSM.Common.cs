using GalreTia.Units;

namespace GalreTia.UBSM.Units {
	/// <summary>
	/// This unit contains functionalities regarding common declarations.
	/// </summary>
	public sealed class Common {
	}
}
