using GalreTia.UBSM.Units;
namespace GalreTia.Units {
	/// <summary>
	/// This unit contains functionalities regarding thermal properties.
	/// </summary>
	public sealed class ThermalTools {
	}
}
