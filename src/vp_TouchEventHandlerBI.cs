/// <summary>
/// Delegate that takes a single vp_Touch and returns nothing.
/// </summary>
public delegate void vp_TouchesEventHandler(vp_Touch touch);
