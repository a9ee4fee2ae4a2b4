namespace Frm_CustomFunction.Units
{
	/// <summary>The unit class of Frm_CustomFunction: the spectrum units start it; it holds nothing.</summary>
	public sealed class Frm_CustomFunction { }
}
