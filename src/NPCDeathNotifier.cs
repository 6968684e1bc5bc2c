using UnityEngine;
using AIBehavior;

/// <summary>
/// Watches one character's health and reports its death to the game controller exactly once.
/// </summary>
public class NPCDeathNotifier : MonoBehaviour
{
    public AIBehaviors _aiFSM;
    public GameController _gameController;
    public bool IsAlive = true;

    //initializing script
    // Use this for initialization
    void Start()
    {
        _aiFSM = this.gameObject.GetComponent<AIBehaviors>();
        // Requires an object tagged GameController in the scene when this starts, otherwise the
        // lookup has nothing to read.
        _gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
    }

    //component behaviour
    // Update is called once per frame
    void Update()
    {
        // IsAlive latches the report so a body that stays at zero or below is not counted again
        // every frame.
        if (IsAlive && _aiFSM.health <= 0)
        {
            _gameController.IdentifyKilledPerson(this.gameObject);
            IsAlive = false;
        }
    }
}
