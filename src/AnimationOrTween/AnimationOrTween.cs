using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// The state that the condition is trying to reach.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction, and zero means flip the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// The determining factor for whether the action will be executed or not.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Whether the tweening group will be disabled after tweening is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same numbers as Direction, -1 for reverse and 1 for forward, with 0 meaning
		/// never disable.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Whether the target game object will be enabled before tweening or not.
	/// </summary> 

	public enum EnableCondition
	{
		/// <summary>
		/// 0 leaves the target's active state as it is.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
