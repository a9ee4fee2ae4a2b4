namespace Frm_SectionCoating.Units
{
	/// <summary>The unit class of Frm_SectionCoating: named by a `using` line; it holds nothing.</summary>
	public sealed class Frm_SectionCoating { }
}
