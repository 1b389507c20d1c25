namespace AnimationOrTween
{
	/// <summary>
	/// What should happen when the tweener finished playing?
	/// </summary>

	public enum DisableCondition
	{
		DoNotDisable = 0,
		/// <summary>
		/// These share the numbers of Direction.Forward (1) and Direction.Reverse (-1).
		/// </summary>
		DisableAfterForward = 1,
		DisableAfterReverse = -1,
	}

	/// <summary>
	/// In case the disabled object gets enabled, what should happen?
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// In which direction can the animation play?
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	/// <summary>
	/// What kind of events are possible on the current object?
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from 0 upward, so inserting a member shifts the numbers of the later
		/// ones, and Unity stores enum fields as those numbers.
		/// </summary>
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
}
