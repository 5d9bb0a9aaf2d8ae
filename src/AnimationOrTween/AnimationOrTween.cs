namespace AnimationOrTween
{
    /// <summary>
    /// Events that can trigger an animation.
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
    /// Animation play direction.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The numeric values are a sign: -1 plays backward, 1 forward, 0 flips the current
        /// direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do when the animation hasn't been initialized and an event is triggered.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Applies to a disabled target: ignore, enable then play, or play regardless.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// What to do with the object when the animation finishes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Values match Direction, so a finish in that direction disables the object.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
