/*
 * Three small enums; Direction and DisableCondition both use the signed values -1, 0 and 1.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Negating a value swaps Reverse and Forward and leaves Toggle unchanged.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
