/*
 * Declares an empty sealed class that has no members in this namespace.
 */
namespace Frm_Geometry.Units {
    public sealed class Frm_Geometry {
    }
}
