/*
 * Shares one TGlyphCache through the internal static GlyphCache field, which stays null until
 * other code in the assembly assigns it.
 */
using Borland.Delphi;
using Borland.Vcl.Units;

using Borland.Vcl;

using ElnoLia.Drawing.Units;

namespace ElnoLia.Components.Units
{
  public sealed class BtnGlyphBasics
  {
    internal static TGlyphCache GlyphCache;

    private static class THs
    {
      private static TGlyphList TGlyphList;
      private static TGlyphCache TGlyphCache;
      private static TButtonGlyph TButtonGlyph;
    }
  }
}
