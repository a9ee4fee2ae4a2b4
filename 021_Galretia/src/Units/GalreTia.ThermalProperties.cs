using System.Drawing.Drawing2D;

using GalreTia.Units;

namespace GalreTia.Units {
	/// <summary>
	/// This unit contains functionalities regarding thermal properties.
	/// </summary>
	public sealed class ThermalProperties {
	}
}
