/*
 * Declares an empty internal class in this namespace; it has no members.
 */
using System;

namespace GalreTia.UBSM.Math {
	internal class NamespaceDoc {}
}
