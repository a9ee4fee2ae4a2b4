using System.Globalization;
using System.Threading;

namespace Declarations4
{
    /// <summary>
    /// The culture the process works in.
    /// </summary>
    public static class Localisation
    {
        public static string Culture = "";

        /// <summary>
        /// Makes Culture the culture of the current thread and of threads started later; an empty
        /// Culture means the invariant culture.
        /// </summary>
        public static void SetCulture()
        {
            CultureInfo ci = CultureInfo.GetCultureInfo(Culture ?? "");
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
    }
}
