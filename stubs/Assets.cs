// Stand-ins for the outside assets the game's scripts call: the AIBehavior characters, NGUI's click
// sound, the wave spawner and Unity's UI text. Only the called members; they keep what they are told.
using UnityEngine;

namespace AIBehavior
{
    public class AIBehaviors : MonoBehaviour
    {
        public float health;

        /// <summary>
        /// The character's state of that kind, a component beside it.
        /// </summary>
        public T GetState<T>()
        {
            return GetComponent<T>();
        }
    }

    public class PatrolState : MonoBehaviour
    {
        public Transform PatrolPoints;

        public void SetPatrolPoints(Transform points)
        {
            PatrolPoints = points;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

public class UIPlaySound : MonoBehaviour
{
}

public class EnemySpawner : MonoBehaviour
{
    public int totalWaves;
}
