using GalreTia.Units;

using GalreTia.UBSM.Units;
using Language.Units;
namespace GalreTia.Units {
	/// <summary>
	/// This unit contains functionalities regarding material input and output.
	/// </summary>
	public sealed class MaterialIO {
		/// <summary>
		/// Sets the three default creep factors for timber under the given standard, using slots 0,
		/// 1 and 2.
		/// </summary>
		internal static void AddDefaultKdef(Galretia.TMaterial material, GalreTia.UBSM.General.Standards standard) {
			material.SetTimber_kdef(standard, 0, 0.6);
			material.SetTimber_kdef(standard, 1, 0.8);
			material.SetTimber_kdef(standard, 2, 2.0);
		} //AddDefaultKdef
	}
}
