/*
 * Constant switches for material and section caching, and the settings file name.
 */
namespace FenbeBex.Units
{
	public static class LibraryOperations
	{
		public const bool cCacheMaterials = true;
		public const bool cCacheSections = true;
		public const string SETTINGSLIB = "LibrarySettings.xml";
	}
}
