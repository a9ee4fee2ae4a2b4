/*
 * Declares an empty sealed class that has no members in this namespace.
 */
namespace Frm_SupportTypes.Units {
    public sealed class Frm_SupportTypes {
    }
}
