/*
 * Declares one static field typed TMaterialSelectionViewModel inside a nested private class.
 */
namespace FenbeBex.ViewModel.Units
{
    public sealed class MaterialSelection
    {
        private static class Declarations
        {
            private static TMaterialSelectionViewModel TMaterialSelectionViewModel;
        }
    }
}
