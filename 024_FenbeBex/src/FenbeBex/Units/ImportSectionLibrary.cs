/*
 * Declares one static field typed TImportSectionLibrary inside a nested private class.
 */
namespace FenbeBex.Units
{
    public sealed class ImportSectionLibrary
    {
        private static class Declarations
        {
            private static TImportSectionLibrary TImportSectionLibrary;
        }
    }
}
