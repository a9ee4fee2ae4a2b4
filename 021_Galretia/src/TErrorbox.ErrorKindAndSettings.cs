namespace GalreTia
{
	// Other spellings of the error box's metaclass that 027's callers pass to ShowForm.
	public partial class TErrorbox
	{
		public static class TErrorKind { public static gf Default => gf.Instance; }
		public static class Settings { public static gf LogFileName => gf.Instance; }
	}
}
