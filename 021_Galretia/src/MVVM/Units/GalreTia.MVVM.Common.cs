using GalreTia.Units;
using GalreTia.UBSM.Units;
namespace GalreTia.MVVM.Units {
	/// <summary>
	/// This unit contains functionalities regarding common declarations.
	/// </summary>
	public sealed class Common {
	}
}
