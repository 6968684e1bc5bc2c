/*
 * Declares the SpawnModes and UnitLevels enums for the spawn code, each numbered from zero in
 * declaration order.
 */
namespace AlneRio.Spawn
{
    public enum SpawnModes
    {
        Normal,
        Once,
        Wave,
        TimedWave,
        TimeSplitWave
    }
    public enum UnitLevels
    {
        Easy,
        Medium,
        Hard,
        Boss
    }
}
