/*
 * Has no members besides an empty Initialize that its static constructor calls.
 */
namespace Galretia.Units {
    public sealed class EvolutionForm     {
        static EvolutionForm()     {
            Galretia.Units.EvolutionForm.Initialize();
        }
        public static void Initialize() {
        }
    }
} // Galretia.Units
// Galretia.Units.EvolutionForm.cs
