/*
 * Declares an empty internal class in this namespace; it has no members.
 */
namespace GalreTia.UBSM {
	internal class NamespaceDoc {}
}
