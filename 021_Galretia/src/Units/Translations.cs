/*
 * Its static constructor calls InitializeUnit, whose body is empty.
 */
namespace GalreTia.Units
{
    public sealed class Translations
    {
        static Translations()
        {
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}
