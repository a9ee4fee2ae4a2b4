//Neutral
using System.IO;
using System.Diagnostics;

namespace Declarations2.Debug
{
	/// <summary>
	/// The static class DebugTools provides Debugging functionality.
	/// It comes with a Log functionality (LogFile.cs).
	/// </summary>
	public static class DebugTools
	{
        /// <summary>
        /// Created once when the type initialises, so the path is read from the application
        /// settings only at that time.
        /// </summary>
        public static LogFile Log = new LogFile() { Path = Declarations2.Properties.Settings.Default.LogPath };
	}
}
