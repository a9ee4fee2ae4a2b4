/*
 * Bit-flag severity levels, each a distinct power of two so that values combine; All ORs every
 * level together.
 */
namespace GalreTia.Instrumentation
{
    [System.Flags]
    public enum LogLevel
    {
        None = 0,
        Trace = 1,
        Debug = 2,
        Info = 4,
        Warn = 8,
        Error = 16,
        Critical = 32,
        All = Trace | Debug | Info | Warn | Error | Critical
    }
}
