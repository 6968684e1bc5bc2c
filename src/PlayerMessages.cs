using UnityEngine;

/// <summary>
/// Holds one flag for player messaging; the class does nothing else.
/// </summary>
public class PlayerMessages : MonoBehaviour
{
    public bool IsEnvironmentClear;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
