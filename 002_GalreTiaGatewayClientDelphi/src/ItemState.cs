namespace GalreTia.Gateway.Client.Delphi
{
	/// <summary>
	/// ItemState describes the state of a frame/log item.
	/// </summary>
	public enum ItemState
	{
		/// <summary>
		/// Showing.
		/// </summary>
		Showing,
		/// <summary>
		/// Hiding.
		/// </summary>
		Hiding
	}
}
