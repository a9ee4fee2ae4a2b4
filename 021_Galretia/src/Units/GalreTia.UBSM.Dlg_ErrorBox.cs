using GalreTia.UBSM.Units;
using GalreTia.Units;
namespace GalreTia.Units {
	/// <summary>
	/// This unit contains functionality for a form that shows errors, warnings and information.
	/// </summary>
	public sealed class Dlg_ErrorBox {
		/*public*/
		/// <summary>Reference to the error box form</summary>
		public static TErrorbox ErrorBox;

		/// <summary>The shared error box exists once the unit is used, as the program's auto-created form.</summary>
		static Dlg_ErrorBox() {
			ErrorBox = new TErrorbox((System.ComponentModel.Component)null);
		}
	}
}
