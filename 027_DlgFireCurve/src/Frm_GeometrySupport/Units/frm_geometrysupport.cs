/*
 * Declares an empty sealed class that has no members in this namespace.
 */
namespace Frm_GeometrySupport.Units {
    public sealed class Frm_GeometrySupport {
    }
}
