namespace ViewModel.Units
{
	/// <summary>The unit class of ViewModel: TViewModel's class constructor starts it; it holds nothing.</summary>
	public sealed class ViewModel { }
}
