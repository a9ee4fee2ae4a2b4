namespace Galretia
{
	// Other spellings of the translation box's metaclass that 024's and 027's callers pass to GetString.
	public partial class TBDTaalBox
	{
		public static class TTextGroup
		{
			public static Meta Default => Meta.Instance;
			public static Meta tgLibrary => Meta.Instance;
		}
	}
}
