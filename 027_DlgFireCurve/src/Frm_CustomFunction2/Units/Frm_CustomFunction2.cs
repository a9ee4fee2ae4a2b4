namespace Frm_CustomFunction2.Units
{
	/// <summary>The unit class of Frm_CustomFunction2: named by a `using static` line; it holds nothing.</summary>
	public sealed class Frm_CustomFunction2 { }
}
