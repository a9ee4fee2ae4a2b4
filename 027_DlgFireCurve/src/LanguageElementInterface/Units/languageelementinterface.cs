/*
 * Declares an empty sealed class that has no members in this namespace.
 */
namespace LanguageElementInterface.Units {
    public sealed class LanguageElementInterface {
    }
}
