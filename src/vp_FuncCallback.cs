// delegate types for callbacks with and without return values

public delegate void vp_GlobalCallback();
/// <summary>
/// Return-value variants: the last type parameter R is the result type, and any earlier ones are
/// argument types, for up to three arguments.
/// </summary>
public delegate R vp_GlobalCallbackReturn<R>();
public delegate R vp_GlobalCallbackReturn<T, R>(T arg1);
public delegate R vp_GlobalCallbackReturn<T, U, R>(T arg1, U arg2);
public delegate R vp_GlobalCallbackReturn<T, U, V, R>(T arg1, U arg2, V arg3);

/// <summary>
/// Void variants taking one to three typed arguments; the parameterless form is declared above.
/// </summary>
public delegate void vp_GlobalCallback<T>(T arg1);
public delegate void vp_GlobalCallback<T, U>(T arg1, U arg2);
public delegate void vp_GlobalCallback<T, U, V>(T arg1, U arg2, V arg3);
