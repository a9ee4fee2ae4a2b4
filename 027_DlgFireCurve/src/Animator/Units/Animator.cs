namespace Animator.Units
{
	/// <summary>The unit class of Animator: TAnimator's class constructor starts it; it holds nothing.</summary>
	public sealed class Animator { }
}
