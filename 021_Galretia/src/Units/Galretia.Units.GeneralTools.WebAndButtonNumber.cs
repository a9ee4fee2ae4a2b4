namespace Galretia.Units
{
	public sealed partial class GeneralTools
	{
		/// <summary>Opens the web address in the system's browser (the window handle is the caller's).</summary>
		public static void ExploreWeb(System.IntPtr Handle, string URL) =>
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(URL.Contains("://") ? URL : "http://" + URL) { UseShellExecute = true });

		/// <summary>The number a button's name ends with ("language3" gives 3), 0 when it ends with none.</summary>
		public static int getButtonNumber(string Name)
		{
			int i = Name.Length;
			while (i > 0 && char.IsDigit(Name[i - 1])) i--;
			return i < Name.Length ? int.Parse(Name.Substring(i)) : 0;
		}
	}
}
