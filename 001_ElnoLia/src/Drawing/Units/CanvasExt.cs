/*
 * Declares only a nested class with one private static TCanvasExtension field.
 */
using Borland.Delphi;
using __ShapeUnit = ElnoLia.Drawing.Units.Shapes;

using Borland.Vcl.Units;

namespace ElnoLia.Drawing.Units
{
  public sealed class CanvasExt
  {
    private static class THs
    {
      private static TCanvasExtension TCanvasExtension;
    }
  }
}
