namespace Dlg_CalculationEvolution
{
	public partial class ECalculationStopped
	{
		/// <summary>The class reference of ECalculationStopped that its class-level members take as Self.</summary>
		public class Meta : Borland.Delphi.TClass
		{
			public static readonly Meta Instance = new Meta();
			public Meta() : base(typeof(ECalculationStopped)) { }
		}
	}
}
