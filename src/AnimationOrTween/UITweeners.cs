using UnityEngine;

namespace AnimationOrTween
{
	// Where things always begin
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

	// Direction the tweening should take when called from buttons
	public enum Direction
	{
		/// <summary>
		/// Unity stores enums as their int values, so renumbering changes the meaning of saved
		/// scenes.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	// Whether the tweeners on an object will be disabled after their animation finishes.
	public enum DisableCondition
	{
		/// <summary>
		/// Values use the same sign as Direction: -1 for reverse and 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	// Whether the tweeners on the object will be enabled if they are currently disabled.
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
