/*
 * Builds the current mission in the scene from a list set in the Inspector.
 * LevelModel.LevelNumber, counted from 1, picks the GameMissions entry. SetCurrentLevel keeps only
 * that entry's base, sets the skybox, moves the player, and instantiates NPC prefabs from
 * NPCController at tagged points inside that base. Getters and setters wrap LevelModel's counters,
 * which GameController lowers as kills arrive. Awake must run first, because spawning needs the
 * NPCController prefabs and SelectBase needs the Base-tagged objects it collects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelController : MonoBehaviour
{
    /// <summary>
    /// One serialized entry per level, holding the mission type, its scene objects and its target
    /// counts.
    /// </summary>
    [Serializable]
    public class MissionsClass
    {
        public enum Missions
        {
            OfficerToKill,
            NormalEnemiesToKill,
            RescueHostages,
            KillCaptives
        }
        public Missions MissionName = Missions.NormalEnemiesToKill;
        public string MissionDescription;
        [Header("Mission GameObjects")]
        public GameObject Base;
        public GameObject PlayerSpawnPoint;
        /// <summary>
        /// The patrol route given to every spawned normal enemy.
        /// </summary>
        public GameObject Waypoints;
        [Header("Mission Integers")]
        public int NoOfNormalEnemiesToKill;
        public int NoOfOfficersToKill;
        public int NoOfHostagesToRescue;
        public int NoOfCaptivesToKill;
        /// <summary>
        /// Guards are added to the normal-enemy target to form EnemiesToKill.
        /// </summary>
        public int NoOfBuildingGaurds;
        
        
    }
    /// <summary>
    /// Indexed by LevelNumber - 1, so level 1 reads element 0.
    /// </summary>
    public List<MissionsClass> GameMissions;

    private EnemyDeathController _enemyDeathController;
    private NPCController _npcController;
    private LevelModel _levelModel;
    private EnemySpawner _enemySpawner;

    public GameObject Player;

    public GameObject EnemySpawner;
    /// <summary>
    /// Filled in Awake with every Base-tagged object; SelectBase reads the first four.
    /// </summary>
    public GameObject[] Bases;

    public Material Base01Material;
    public Material Base02Material;
    public Material Base03Material;
    public Material Base04Material;

    void Awake()
    {
        _enemyDeathController = GameObject.FindGameObjectWithTag("EnemyController").GetComponent<EnemyDeathController>();
        _levelModel = LevelModel.Instance;
        _npcController = GameObject.FindGameObjectWithTag("NPCController").GetComponent<NPCController>();
        Bases = GameObject.FindGameObjectsWithTag("Base");
    }

    void Start()
    {

    }

    /// <summary>
    /// Returns the enum as an int for callers to compare against casts: OfficerToKill is 0,
    /// NormalEnemiesToKill 1, RescueHostages 2 and KillCaptives 3.
    /// </summary>
    public int CheckMission()
    {
       return (int)GameMissions[LevelModel.LevelNumber - 1].MissionName;
           
    }

    /// <summary>
    /// Places the base and the player but spawns no NPCs and sets no counters, unlike
    /// SetCurrentLevel.
    /// </summary>
    public void LoadLevel()
    {
        SelectBase(GameMissions[LevelModel.LevelNumber - 1].Base.name);

        


        Player.transform.position = GameMissions[LevelModel.LevelNumber - 1].PlayerSpawnPoint.transform.position;
    }

    /// <summary>
    /// With 10 missions the cap is 10, the last mission.
    /// </summary>
    public void SetLevelNumber(int value)
    {
        // Example with 10 missions: 11 becomes 10 and 4 stays 4.
        if (value > GameMissions.Count)
        {
            LevelModel.LevelNumber = GameMissions.Count;
        }
        else
        {
            LevelModel.LevelNumber = value;
        }
    }

    public int GetLevelNumber()
    {
        return LevelModel.LevelNumber;
    }

    void Update()
    {

    }

    public void IncrementWave()
    {
        // This skips the GameMissions.Count cap, and only LevelModel's rejection of values of 11
        // or more still applies.
        LevelModel.LevelNumber++;
    }

    public void ResetWaveNumber()
    {
        LevelModel.LevelNumber = 1;
    }

    public string GetMissionDescription()
    {
        return GameMissions[LevelModel.LevelNumber - 1].MissionDescription;
    }

    




    /// <summary>
    /// Normal enemies spawn in every mission type. Officers and guards, hostages and guards, or
    /// captives are then added by mission type. The last step sets EnemiesToKill to normal enemies
    /// plus guards.
    /// </summary>
    public void SetCurrentLevel()
    {
        SelectBase(GameMissions[LevelModel.LevelNumber - 1].Base.name);
        Player.transform.position = GameMissions[LevelModel.LevelNumber - 1].PlayerSpawnPoint.transform.position;

        InstantiateNormalEnemies(GameMissions[LevelModel.LevelNumber - 1].NoOfNormalEnemiesToKill, GameMissions[LevelModel.LevelNumber - 1].Waypoints);



        if (CheckMission() == (int)LevelController.MissionsClass.Missions.OfficerToKill)
        {
            InstantiateEnemyOfficers(GameMissions[LevelModel.LevelNumber - 1].NoOfOfficersToKill);
            InstantiateBulidingGaurds(GameMissions[LevelModel.LevelNumber - 1].NoOfBuildingGaurds);
        }
        else if (CheckMission() == (int)LevelController.MissionsClass.Missions.RescueHostages)
        {
            InstantiateHostages(GameMissions[LevelModel.LevelNumber - 1].NoOfHostagesToRescue);
            InstantiateBulidingGaurds(GameMissions[LevelModel.LevelNumber - 1].NoOfBuildingGaurds);
        }
        else if (CheckMission() == (int)LevelController.MissionsClass.Missions.KillCaptives)
        {
            InstantiateCaptives(GameMissions[LevelModel.LevelNumber - 1].NoOfCaptivesToKill);
            SetCaptivesToKill(GameMissions[LevelModel.LevelNumber - 1].NoOfCaptivesToKill);
        }
        SetEnemiesToKill(GameMissions[LevelModel.LevelNumber - 1].NoOfNormalEnemiesToKill + GameMissions[LevelModel.LevelNumber - 1].NoOfBuildingGaurds);
    }

    private void InstantiateEnemyOfficers(int numberOfEnemies)
    {
        GameObject[] EnemyPoints = GameObject.FindGameObjectsWithTag("EnemyOfficersPosition");
        // The counter starts at 1, so the first numberOfEnemies matching points get an officer and
        // the rest are skipped.
        int counter = 1;
        for (int i = 0; i < EnemyPoints.Length; i++)
        {
            // The point's hierarchy root name must equal the mission base's name, so points in
            // other bases are skipped.
            if (counter <= numberOfEnemies && (EnemyPoints[i].transform.parent.root.name == GameMissions[LevelModel.LevelNumber - 1].Base.name))
            {
                Instantiate(_npcController.EnemyOfficerPrefab, EnemyPoints[i].transform.position, Quaternion.identity);
                counter++;
            }
        }
        SetOfficersToKill(numberOfEnemies);
    }

    private void InstantiateBulidingGaurds(int numberOfEnemies)
    {
        GameObject[] BuildingGaurdsPoints = GameObject.FindGameObjectsWithTag("BuildingGaurdsPosition");
        int counter =1;

        for (int i = 0; i < BuildingGaurdsPoints.Length; i++)
        {
            if ((counter<= numberOfEnemies) && (BuildingGaurdsPoints[i].transform.parent.root.name == GameMissions[LevelModel.LevelNumber-1].Base.name))
            {
                // Guards take the point's rotation, while the other NPCs spawn with no rotation.
                Instantiate(_npcController.BuildingGaurdPrefab, BuildingGaurdsPoints[i].transform.position, BuildingGaurdsPoints[i].transform.rotation);
                counter++;
            }
        }
    }

    private void InstantiateNormalEnemies(int numberOfEnemies, GameObject wayPointsGroup)
    {
        GameObject[] EnemyPoints = GameObject.FindGameObjectsWithTag("EnemyNormalPostion");
        int counter = 1;
        for (int i = 0; i < EnemyPoints.Length; i++)
        {
            if (counter<= numberOfEnemies && (EnemyPoints[i].transform.parent.root.name == GameMissions[LevelModel.LevelNumber-1].Base.name))
            {
                GameObject instantiatedPrefab = Instantiate(_npcController.EnemyNormalPrefab, EnemyPoints[i].transform.position, Quaternion.identity) as GameObject;

                // The spawned prefab must carry AIBehaviors with a PatrolState, or this chain
                // throws.
                AIBehavior.PatrolState patrolState = instantiatedPrefab.GetComponent<AIBehavior.AIBehaviors>().GetState<AIBehavior.PatrolState>();
                patrolState.SetPatrolPoints(wayPointsGroup.transform);
                counter++;
            }
        }
    }

    private void InstantiateHostages(int numberOfHostages)
    {
                
        GameObject[] HostagePoints = GameObject.FindGameObjectsWithTag("HostagePosition");
        int counter = 1;


        for (int i = 0; i < HostagePoints.Length; i++)
        {
            if (counter<=numberOfHostages && (HostagePoints[i].transform.parent.root.name == GameMissions[LevelModel.LevelNumber-1].Base.name))
            {                

                Instantiate(_npcController.HostagePrefab, HostagePoints[i].transform.position, Quaternion.identity);
                counter++;
            }
        }
    }

    /// <summary>
    /// Captives are not filtered by base. The first numberOfCaptives points, in the order
    /// FindGameObjectsWithTag returns them, are used, so at least that many must exist.
    /// </summary>
    private void InstantiateCaptives(int numberOfCaptives)
    {
        GameObject[] CaptivePoints = GameObject.FindGameObjectsWithTag("CaptivePosition");


        for (int i = 0; i < numberOfCaptives; i++)
        {
            Instantiate(_npcController.CaptivePrefab, CaptivePoints[i].transform.position, Quaternion.identity);
        }

    }

    public int GetTotalTime()
    {
        // This is 180 seconds unless changed on the shared LevelModel.
        return _levelModel.MaxTimeInSeconds;
    }

    public void SelectBase(string BaseName)
    {
        // Bases needs at least four entries. Every entry whose name differs is destroyed, and
        // Unity carries out Destroy at the end of the frame.
        for(int i=0;i<4;i++)
        {
                        
            if(( Bases[i].name == BaseName))
            {
                continue;
            }
            Destroy(Bases[i]);
        }

        SetSkybox(BaseName);
    }

    private void SetSkybox(string BaseName)
    {
        // Any name other than these four leaves the skybox as it is.
        switch(BaseName)
        {
            case "Base 01":
                    RenderSettings.skybox = Base01Material;
                    break;
            case "Base 02":
                    RenderSettings.skybox = Base02Material;
                    break;
            case "Base 03":
                    RenderSettings.skybox = Base03Material;
                    break;
            case "Base 04":
                    RenderSettings.skybox = Base04Material;
                    break;
        }
    }

    public void SetOfficersToKill(int value)
    {
        _levelModel.OfficerToKill = value;
    }

    public void SetEnemiesToKill(int value)
    {
        _levelModel.EnemiesToKill = value;
    }

    public void SetCaptivesToKill(int value)
    {
        _levelModel.CaptivesToKill = value;
    }

    public void SetHostagesToRescue(int value)
    {
        _levelModel.HostagesToRescue = value;
    }

    public int GetOfficersToKill()
    {
        return _levelModel.OfficerToKill;
    }

    public int GetEnemiesToKill()
    {
        return _levelModel.EnemiesToKill;
    }

    public int GetCaptivesToKill()
    {
        return _levelModel.CaptivesToKill;
    }

    public int GetHostagesToRescue()
    {
        return _levelModel.HostagesToRescue;
    }

    /// <summary>
    /// When the death controller's target exceeds 5, the spawner is activated and totalWaves is set
    /// to target - 6; for example, 9 gives 3.
    /// </summary>
    public void SetEnemies()
    {
        if (_enemyDeathController.NoOfEnemiesToKill > 5)
        {
            if (!EnemySpawner.activeSelf)
            {
                EnemySpawner.SetActive(true);
                _enemySpawner = EnemySpawner.GetComponent<EnemySpawner>();
            }
            Debug.Log("Value is greater");

            int newTotalWaves = _enemyDeathController.NoOfEnemiesToKill - 5;
            _enemySpawner.totalWaves = newTotalWaves - 1;
        }
    }




}
