/*
 * Only a nested class with a private static TShapeDrawer field.
 */
using Borland.Delphi;

using ElnoLia.Drawing.Units;

namespace ElnoLia.Drawing.Units
{
  public sealed class Shapes
  {
    private static class THs
    {
      private static TShapeDrawer TShapeDrawer;
    }
  }
}
