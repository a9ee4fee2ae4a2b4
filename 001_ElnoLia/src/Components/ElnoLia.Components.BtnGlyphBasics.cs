using Borland.Vcl;

namespace ElnoLia.Components
{
	public partial class TGlyphCache
	{
		/// <summary>
		/// Metaclass of the glyph cache, as the class methods name it.
		/// </summary>
		public class m : TGlyphCacheMeta { }
	}

	public partial class TButtonGlyph
	{
		/// <summary>
		/// Metaclass of the button glyph, as the class methods name it.
		/// </summary>
		public class o : TButtonGlyphMeta { }

		/// <summary>
		/// Frame of DrawButtonText shared with its local DoDrawText: the canvas being drawn on.
		/// </summary>
		internal struct g
		{
			public TCanvas Canvas;
		}
	}
}
