// a set of delegates used in vp_TouchButton

public delegate bool vp_TouchButtonActionEventHandler(string action, bool hold = false);
/// <summary>
/// Binding with no arguments and no return value.
/// </summary>
public delegate void vp_TouchButtonEventBinding();
