/*
 * Named double constants passed as scale arguments; One is the default for every AddProgressTool
 * and AddProgressToolContainer overload that takes a scale.
 */
namespace GalreTia.Instrumentation
{
    public static class ProgressScales
    {
        public const double One = 1.0;
        public const double Two = 2.0;
        public const double Three = 3.0;
        public const double Five = 5.0;
        public const double Eight = 8.0;
        public const double Ten = 10.0;
        public const double Twenty = 20.0;
        public const double Fifty = 50.0;
        public const double Hundred = 100.0;
    }
}
