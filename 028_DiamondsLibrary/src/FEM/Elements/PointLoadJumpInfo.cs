/*
 * Declares a three-member enum with default underlying values zero, one and two.
 */
namespace DiamondsLibrary.FEM.Elements
{
    public enum PointLoadJumpInfo
    {
        No, 
        Yes, 
        WithoutJump
    };
}
