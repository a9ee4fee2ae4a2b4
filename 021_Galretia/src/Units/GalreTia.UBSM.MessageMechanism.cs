namespace GalreTia.Units {
	/// <summary>
	/// This unit contains classes that intercept windows messages, and send them in an event.
	/// </summary>
	public sealed class MessageWrapper {
	}
}
