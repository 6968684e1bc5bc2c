using UnityEngine;

/// <summary>
/// Holds the kill count and the kill target: GameController shows them, and LevelController sizes
/// the spawner's waves from the target.
/// </summary>
public class EnemyDeathController : MonoBehaviour
{
    public int KillCount;
    public int NoOfEnemiesToKill;
}
