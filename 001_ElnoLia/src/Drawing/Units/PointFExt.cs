/*
 * Only a nested class with a private static TPointFExt field.
 */
using Borland.Delphi;

namespace ElnoLia.Drawing.Units
{
  public sealed class PointFExt
  {
    private static class THs
    {
      private static TPointFExt TPointFExt;
    }
  }
}
