using Borland.Vcl;

namespace ElnoLia.Components
{
	public partial class TFlatButton
	{
		/// <summary>
		/// Unit constants of the flat button.
		/// </summary>
		internal static class h
		{
			/// <summary>
			/// State the glyph is rebuilt for, indexed by Enabled (false, true).
			/// </summary>
			internal static readonly TButtonState[] NewState = { TButtonState.bsDisabled, TButtonState.bsUp };
		}
	}

	/// <summary>
	/// Links a flat button to its action; FImageIndex remembers the action image the glyph was taken from.
	/// </summary>
	public partial class TFlatButtonActionLink
	{
		internal int FImageIndex;

		public TFlatButtonActionLink(object AClient) : base(AClient)
		{
			FImageIndex = -1;
		}

		/// <summary>
		/// The metaclass GetActionLinkClass hands out.
		/// </summary>
		internal static class t
		{
			internal static readonly TFlatButtonActionLinkMeta bl = TFlatButtonActionLinkMeta.Instance;
		}
	}
}
