/// <summary>
/// Two modes for whether a global event needs a listener; DONT_REQUIRE_LISTENER is zero, the
/// default value.
/// </summary>
public enum vp_GlobalEventMode
{
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER
}
