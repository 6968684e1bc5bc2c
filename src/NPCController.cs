using UnityEngine;

/// <summary>
/// Holds the prefabs for each kind of non-player character; the class only stores these references.
/// </summary>
public class NPCController : MonoBehaviour
{
    public GameObject EnemyOfficerPrefab;
    public GameObject EnemyNormalPrefab;
    public GameObject CaptivePrefab;
    public GameObject HostagePrefab;
    public GameObject BuildingGaurdPrefab;

	// Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
    void Update()
    {
    }
}
