namespace GalreTia.Units {
	/// <summary>
	/// This unit contains collections of all known (build-in) GUIDs.
	/// </summary>
	public sealed class KnownGUIDS {
	}
}
