/*
 * Has no members of its own; its nested THs class only declares a private static ISelectControl
 * field.
 */
using Borland.Delphi;
using __Unit_ = ElnoLia.Components.Units.SelectControlInterface;
using __Global_Unit = ElnoLia.Components.Units;
 
namespace ElnoLia.Components.Units
{
  public sealed class SelectControlInterface
  {
    private static class THs
    {
      private static ISelectControl ISelectControl;
    }
  }
}
