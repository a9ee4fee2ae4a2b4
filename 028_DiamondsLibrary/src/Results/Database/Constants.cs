using System;
namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// Constants that help to define the subdirectory when converting from database
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Subdirectory string
        /// </summary>
        /// <returns></returns>
        public static String ModesSubDirectory()
        {
            // These fixed names serve as subdirectory names, so changing one moves where data
            // under it is expected. As method results rather than const fields, they are read at
            // run time by callers.
            return "Modes";
        }

        /// <summary>
        /// Subdirectory string
        /// </summary>
        /// <returns></returns>
        public static String ModelInfoSubDirectory()
        {
            return "ModelInfo";
        }

        /// <summary>
        /// Subdirectory string
        /// </summary>
        /// <returns></returns>
        public static String CombinationsSubDirectory()
        {
            return "Combinations";
        }

        /// <summary>
        /// Subdirectory string
        /// </summary>
        /// <returns></returns>
        public static String EnvelopesSubDirectory()
        {
            return "Envelopes";
        }
    }
}
