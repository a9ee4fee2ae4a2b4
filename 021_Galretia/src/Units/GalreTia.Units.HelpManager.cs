/*
 * Declares an empty sealed class with no members.
 */
namespace GalreTia.Units
{
    public sealed class HelpManager
    {
    }
}
