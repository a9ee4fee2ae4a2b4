// Stand-in for Borland.Delphi (see Delphi.cs): the System unit's Round, as 024's function editor calls it.
namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		/// <summary>Nearest integer; halves go to the even one, as Delphi rounds.</summary>
		public static long Round(double X) => (long)global::System.Math.Round(X, global::System.MidpointRounding.ToEven);
	}
}
