/*
 * Runs one level from setup to result. Awake resets the time scale and finds the GUI, level and
 * enemy-death controllers by tag, and Start restores the sound setting and, in Arcade mode, has
 * LevelController build the current mission before filling the GUI labels. Kills are reported
 * through IdentifyKilledPerson, which switches on the dead object's tag and lowers counters held
 * in LevelModel through LevelController. When a goal is met or broken it starts the LevelClear or
 * LevelFailed coroutine. Each coroutine opens its window only while the other result window and
 * the pause window are closed, so the first window to open blocks the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class GameController : MonoBehaviour
{
    public GameObject Player;

    /// <summary>
    /// Result and pause panels that the coroutines check and toggle.
    /// </summary>
    public GameObject LevelClearWindow;
    public GameObject LevelFailWindow;
    public GameObject KillStats;
    public GameObject PauseWindow;
    public GameObject MainPanel;
    public TextMesh EnemiesKilled;
    public TextMesh LevelFailedText;
    private LevelController _levelController;
    private EnemySpawner _enemySpawner;
    private EnemyDeathController _enemyDeathController;
    private int _timer;
    private int _timeLeft;
    public GUIController _guiController;
    /// <summary>
    /// Set when a non-NormalEnemiesToKill mission's shared guard-and-enemy count reaches zero.
    /// </summary>
    public bool IsBaseClear;
    /// <summary>
    /// Arcade is the only GameMode value, and Start and EnemyKilled switch on it.
    /// </summary>
    public GameMode GamePlayMode;
    private void Awake()
    {

        // Time.timeScale is global and survives scene loads, and LevelClear leaves it at 0, so a
        // reloaded level would stay frozen without this.
        Time.timeScale = 1;

        // Each lookup needs an object with this tag in the scene; with none, FindGameObjectWithTag
        // returns null and the GetComponent call throws.
        _guiController = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
        _levelController = GameObject.FindGameObjectWithTag("LevelController").GetComponent<LevelController>();

        _enemyDeathController = GameObject.FindGameObjectWithTag("EnemyController").GetComponent<EnemyDeathController>();






    }
    void Start()
    {

        CheckSoundStatus();



        switch (GamePlayMode)
        {
            
            case GameMode.Arcade:
                _guiController.SetModeLabel("Level " + _levelController.GetLevelNumber());

                // This must run before the kill label is read, because it sets EnemiesToKill to
                // normal enemies plus building guards, for example 8 + 2 = 10.
                _levelController.SetCurrentLevel();
                _guiController.SetKillLable(_levelController.GetEnemiesToKill().ToString());
                _guiController.SetMissionDescription(_levelController.GetMissionDescription());

                break;

        }
    }

    /// <summary>
    /// A stored 0 pauses the AudioListener and a 1 unpauses it; a missing key or any other value
    /// leaves the pause state as it is.
    /// </summary>
    public void CheckSoundStatus()
    {

        if (PlayerPrefs.HasKey("EnableSounds"))
        {
            if (PlayerPrefs.GetInt("EnableSounds") == 0)
            {
                AudioListener.pause = true;                              
            }
            else if (PlayerPrefs.GetInt("EnableSounds") == 1)
            {
                AudioListener.pause = false;
            }
        }
    }

    

    void Update()
    {




    }

    /// <summary>
    /// Example on level 3: "Level 03" and "Level 04" are set to 1, LevelModel moves to 4 and
    /// StartLevel becomes 4. The window then opens after 2 more seconds of scaled time.
    /// </summary>
    public IEnumerator LevelClear(float seconds)
    {

        // Only NormalEnemiesToKill missions wait the given seconds, so LevelClear(3f) takes 5
        // seconds in total there and 2 seconds for other missions.
        if (_levelController.CheckMission() == (int)LevelController.MissionsClass.Missions.NormalEnemiesToKill)
        {
            yield return new WaitForSeconds(seconds);
        }

        PlayerPrefs.SetInt("Level 0" + _levelController.GetLevelNumber(), 1);

        // SetLevelNumber caps the value at GameMissions.Count, and LevelModel drops values of 11
        // or more, so on the last mission the number stays the same.
        _levelController.SetLevelNumber(_levelController.GetLevelNumber() + 1);

        // This unlocks the next level, or sets the current key again on the last mission.
        PlayerPrefs.SetInt("Level 0" + _levelController.GetLevelNumber(), 1);

        PlayerPrefs.SetInt("StartLevel", _levelController.GetLevelNumber());





        // Progress is saved above even when this check hides the window.
        if (!LevelFailWindow.activeSelf && !PauseWindow.activeSelf)
        {
            yield return new WaitForSeconds(2f);
            DisableGameObject(MainPanel);
            EnableGameObject(LevelClearWindow);
            // The game freezes behind the window until a button or Awake sets the time scale back
            // to 1.
            Time.timeScale = 0;
        }

    }

    /// <summary>
    /// Time keeps running here, unlike in LevelClear.
    /// </summary>
    public IEnumerator LevelFailed()
    {
        yield return new WaitForSeconds(2f);
        if (!LevelClearWindow.activeSelf && !PauseWindow.activeSelf)
        {
            EnableGameObject(LevelFailWindow);
            DisableGameObject(MainPanel);
        }
    }

    public void EnableGameObject(GameObject value)
    {
        if (!value.activeSelf)
        {
            value.SetActive(true);
        }


    }

    public void DisableGameObject(GameObject value)
    {
        if (value.activeSelf)
        {
            value.SetActive(false);
        }
    }

    /// <summary>
    /// Arcade shows kills against the target, such as "3 / 10"; other modes show only the count.
    /// </summary>
    public void EnemyKilled()
    {
        switch(GamePlayMode)
        {
            case GameMode.Arcade:
                _guiController.UpdateKillLabel(_enemyDeathController.KillCount + " / " + _enemyDeathController.NoOfEnemiesToKill);
                break;
            default:
                _guiController.UpdateKillLabel(_enemyDeathController.KillCount.ToString());
                break;
        }

    }

    /// <summary>
    /// Lowers the shared count only while it is positive. Reaching zero finishes the level only in
    /// missions other than NormalEnemiesToKill.
    /// </summary>
    private void DeductEnemiesToKill()
    {
        if (_levelController.GetEnemiesToKill() > 0)
        {
            _levelController.SetEnemiesToKill(_levelController.GetEnemiesToKill() - 1);
            _guiController.SetKillLable(_levelController.GetEnemiesToKill().ToString());
            if (_levelController.GetEnemiesToKill() <= 0)
            {                
                if (_levelController.CheckMission() != (int)LevelController.MissionsClass.Missions.NormalEnemiesToKill)
                {
                    IsBaseClear = true;
                    // Missions other than RescueHostages spawn no hostage; only the first match
                    // of each tag is used.
                    GameObject hostage = GameObject.FindGameObjectWithTag("Hostage");
                    if (hostage != null)
                    {
                        // SelectBase has already destroyed the other bases, so the first
                        // Base-tagged object is the mission's base.
                        hostage.transform.parent = GameObject.FindGameObjectWithTag("Base").transform;
                    }
                    _guiController.ShowHostageRescueMessage();
                    StartCoroutine(LevelClear(3f));
                }
            }
            else
            {
                Debug.Log("Enemies Still remaining " + _levelController.GetEnemiesToKill());
            }
        }
    }

    /// <summary>
    /// Tags not listed here are ignored. Killing a hostage fails the level in every mission.
    /// </summary>
    public void IdentifyKilledPerson(GameObject npc)
    {
        switch (npc.tag)
        {
            case "Hostage":
                Debug.Log("Mission Failed You Killed the Hostage ");
                StartCoroutine(LevelFailed());
                break;
            case "EnemyOfficer":
                // Officers count only in OfficerToKill missions, and a count already at zero is
                // left alone.
                if ((_levelController.CheckMission() == (int)LevelController.MissionsClass.Missions.OfficerToKill) && _levelController.GetOfficersToKill() > 0)
                {
                    _levelController.SetOfficersToKill(_levelController.GetOfficersToKill() - 1);
                    if (_levelController.GetOfficersToKill() <= 0)
                    {
                        StartCoroutine(LevelClear(3f));
                        _guiController.ShowOfficerKilledMessage();
                    }
                }
                break;
            // Building guards always draw from the shared count, because SetCurrentLevel adds them
            // into EnemiesToKill.
            case "BuildingGaurd":
                DeductEnemiesToKill();
                break;
            case "EnemyNormal":
                // In this mission type, normal kills finish the level at zero themselves, with the
                // base-cleared message instead of the hostage message.
                if (_levelController.CheckMission() == (int)LevelController.MissionsClass.Missions.NormalEnemiesToKill)
                {
                    if (_levelController.GetEnemiesToKill() > 0)
                    {
                        _levelController.SetEnemiesToKill(_levelController.GetEnemiesToKill() - 1);
                        if (_levelController.GetEnemiesToKill() <= 0)
                        {
                            StartCoroutine(LevelClear(3f));
                            _guiController.ShowBaseClearedMessage();

                        }
                        else
                        {
                            _guiController.SetKillLable(_levelController.GetEnemiesToKill().ToString());

                            Debug.Log("Enemies Still remaining " + _levelController.GetEnemiesToKill());
                        }
                    }
                }
                else
                {
                    // In other missions, normal enemies and guards share one count, for example 6
                    // + 3 = 9 kills to clear.
                    DeductEnemiesToKill();
                }
                break;

            case "Captive":
                // The captive count is lowered here but never ends the level in this method.
                if (_levelController.CheckMission() == (int)LevelController.MissionsClass.Missions.KillCaptives)
                {
                    if (_levelController.GetCaptivesToKill() > 0)
                    {
                        _levelController.SetCaptivesToKill(_levelController.GetCaptivesToKill() - 1);
                    }
                }
                break;
        }
    }

   


    public enum GameMode
    {
        Arcade
    }


    
}
