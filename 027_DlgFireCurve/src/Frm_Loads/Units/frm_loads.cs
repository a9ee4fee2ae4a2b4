/*
 * Declares an empty sealed class that has no members in this namespace.
 */
namespace Frm_Loads.Units {
    public sealed class Frm_Loads {
    }
}
