namespace CustomFunctionVM.Units
{
	/// <summary>The unit class of CustomFunctionVM: its types' class constructors start it; it holds nothing.</summary>
	public sealed class CustomFunctionVM { }
}
