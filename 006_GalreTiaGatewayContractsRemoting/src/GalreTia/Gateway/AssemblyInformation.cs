namespace GalreTia.Gateway
{
	/// <summary>
	/// Class used to set reused assemblyinformation.
	/// </summary>
	internal static class AssemblyInformation
	{
		/// <summary>
		/// Shared constants for the assembly attributes. MAJOR and MINOR are strings so they can be
		/// joined into a version string with other constants.
		/// </summary>
		public const string COMPANY = @"GalreTia";
		public const string COPYRIGHT = @"Copyright © GalreTia. All rights reserved.";
		public const string MAJOR = @"2";
		public const string MINOR = @"9";
	}
}
