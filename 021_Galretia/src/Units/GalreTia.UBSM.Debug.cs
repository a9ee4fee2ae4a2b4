using System.Diagnostics;

using GalreTia.Units;
namespace GalreTia.Units {
	/// <summary>
	/// This unit contains functionality to write and read a log file. This log file is only for debugging purpose.
	/// </summary>
	public sealed class Debug {
	}
}
