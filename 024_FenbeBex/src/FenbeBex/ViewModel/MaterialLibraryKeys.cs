/*
 * Lists the five material property names held as necessary keys.
 */
namespace FenbeBex.ViewModel {
    internal static class MaterialLibraryKeys {
        internal static readonly string[] NECESSARYKEYS = new string[]{"Young Modulus", "Poisson Ratio", "Transversal Young Modulus", "Thermal Dilatation Coefficient", "Density"};
    }
}
