namespace AnimationOrTween
{
  /// <summary>
  /// Reverse causes the animation to play in reverse. A Toggle will play the animation in reverse if it was at least partially played forward.
  /// </summary>

  public enum Direction
  {
    /// <summary>
    /// The numeric values -1 and 1 match the sign of the play direction, and Toggle is 0.
    /// </summary>
    Reverse = -1,
    Toggle = 0,
    Forward = 1,
  }

  /// <summary>
  /// When enabled the tween optionally resets to beginning and then plays forward. Can also not reset, but simply enable.
  /// </summary>

  public enum EnableCondition
  {
    /// <summary>
    /// Zero is the default, which does nothing when the tween is enabled.
    /// </summary>
    DoNothing = 0,
    EnableThenPlay = 1,
    IgnoreDisabledState = 2,
  }

  /// <summary>
  /// When disabled the tween can reset to the beginning, reset to end, or simply disable the game object it's attached to.
  /// </summary>

  public enum DisableCondition
  {
    /// <summary>
    /// The sign matches Direction: -1 disables after playing in reverse and 1 after playing
    /// forward.
    /// </summary>
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1,
  }
}
