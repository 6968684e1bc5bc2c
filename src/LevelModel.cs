/*
 * Shared level state. A lazily created singleton holds the kill, captive and hostage counters for
 * the level being played, and a static level number (starting at 1) chooses the mission
 * LevelController builds. Both survive scene reloads because they are static, which lets a reload
 * go on to the next mission.
 */
using UnityEngine;

public class LevelModel
{
    private static LevelModel _instance;

    private LevelModel()
    {
    }

    public static LevelModel Instance
    {
        get
        {
            if (_instance == null)
            {
                return _instance = new LevelModel();
            }
            else
            {
                return _instance;
            }
        }
    }

    private int _officersToKill;
    private int _enemiesToKill;
    private int _captivesToKill;
    private int _hostagesToRescue;
    private static int _levelNumber = 1;
    /// <summary>
    /// The level time in seconds, 180 being three minutes, read through
    /// LevelController.GetTotalTime.
    /// </summary>
    public int MaxTimeInSeconds = 180;

   
    public int OfficerToKill
    {
        get { return _officersToKill; }
        set { _officersToKill = value; }
    }

    public int EnemiesToKill
    {
        get { return _enemiesToKill; }
        set { _enemiesToKill = value; }
    }

    public int CaptivesToKill
    {
        get { return _captivesToKill; }
        set { _captivesToKill = value; }
    }

    public int HostagesToRescue
    {
        get { return _hostagesToRescue; }
        set { _hostagesToRescue = value; }
    }
 



    public static int LevelNumber
    {
        get { return _levelNumber; }
        set 
        {
            // Values of 11 or more are dropped, so setting 11 while at 10 leaves 10.
            if (value < 11)
            {
                _levelNumber = value;
            }
        }
    }


}
