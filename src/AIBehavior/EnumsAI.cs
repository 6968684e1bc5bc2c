/*
 * Declares four option enums in the AIBehavior namespace; none sets explicit values, so members
 * number from zero in declaration order.
 */
namespace AIBehavior
{
  public enum AnimationType
  {
    Auto,
    Mecanim,
    Legacy,
    TwoD
  }

  public enum DistanceNegotiation
  {
    Default,
    Any,
    All
  }
  public enum CachePoint
  {
    Awake,
    StateChanged,
    EveryFrame
  }
  public enum IsAndIsNot
  {
    Is,
    IsNot
  }
}
