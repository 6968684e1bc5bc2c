/// <summary>
/// Each option is a distinct power of two, so options can be combined with bitwise OR.
/// </summary>
public enum vp_TargetEventOptions
{
	DontRequireReceiver = 1 << 0,
	RequireReceiver = 1 << 1,
	IncludeInactive = 1 << 2,
}
