/// <summary>
/// Delegate that takes the vp_UIControl passed to it and returns nothing.
/// </summary>
public delegate void vp_TouchChangedEventBinding(vp_UIControl control);
