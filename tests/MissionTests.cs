/*
 * xUnit tests that drive the mission scene through the helpers on StartTest. Each test's base
 * constructor reboots the program with LevelNumber at 1. Play then sets the level and enters the
 * mission from the menu, Run feeds command strings to the program, and the assertions read labels,
 * active flags, PlayerPrefs, LevelModel and the LevelController. Delays are checked by splitting
 * waits, so a state can be asserted just before a two-second timer fires and again just after.
 */
using System.Linq;
using AIBehavior;
using UnityEngine;
using Xunit;

/// <summary>
/// The mission scene (scene 2): set-up, kill rules, clear and fail windows, buttons, level calls and
/// the sniper zoom.
/// </summary>
public class MissionTests : StartTest
{
    [Fact]
    public void SetUpKeepsTheMissionsBasePlayerEnemiesAndLabels()
    {
        // Starting from 0 makes the next assertion prove that set-up restores normal time, not
        // that it was never changed.
        Time.timeScale = 0;
        Play(1);

        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level 1", Label("ModeLabel"));
        Assert.Equal("3", Label("KillLabel"));
        Assert.Equal("Kill the 3 enemy soldiers", Label("MissionDescription"));
        Assert.Equal(new[] { "Base 01" }, GameObject.FindGameObjectsWithTag("Base").Select(o => o.name));
        Assert.Equal("Skybox 01", RenderSettings.skybox.name);
        Assert.Equal(new Vector3(100, 0, -50), Find("Player").transform.position);
        // Spawned keeps only tagged objects that have an AIBehaviors component, so each enemy
        // character must share the one Waypoints transform as its patrol points.
        Assert.All(Spawned("EnemyNormal"), enemy => Assert.Same(Find("Waypoints").transform, enemy.GetComponent<PatrolState>().PatrolPoints));
    }

    [Fact]
    public void EnemiesSpawnOnlyAtTheMissionsBasePointsAndNoMoreThanAsked()
    {
        Play(2);

        GameObject[] enemies = Spawned("EnemyNormal");
        Assert.Equal(2, enemies.Length);
        // Level 2 asks for two enemies, and both must stand strictly between x 200 and x 300,
        // which is where this test expects that base's points to be.
        Assert.All(enemies, enemy => Assert.InRange(enemy.transform.position.x, 201, 299));
    }

    /// <summary>
    /// Each row gives the level, the character tag, how many characters are expected, the guard tag
    /// and how many guards are expected; level 4 expects no guards.
    /// </summary>
    [Theory]
    [InlineData(2, "EnemyOfficer", 1, "BuildingGaurd", 1)]
    [InlineData(3, "Hostage", 1, "BuildingGaurd", 1)]
    [InlineData(4, "Captive", 2, "BuildingGaurd", 0)]
    public void EachMissionTypeSpawnsItsOwnCharacters(int level, string tag, int count, string guardTag, int guards)
    {
        Play(level);

        Assert.Equal(count, Spawned(tag).Length);
        Assert.Equal(guards, Spawned(guardTag).Length);
        // The base name is built from the level, so level 3 expects "Base 03".
        Assert.Equal("Base 0" + level, GameObject.FindGameObjectWithTag("Base").name);
    }

    [Fact]
    public void ADeathIsReportedOnce()
    {
        Play(1);

        // The extra second of waiting shows the death is not counted again, because the label
        // drops from 3 only to 2.
        Run("kill EnemyNormal", "wait 1");

        Assert.Equal("2", Label("KillLabel"));
        Assert.Equal(2, Levels.GetEnemiesToKill());
    }

    [Fact]
    public void KillingTheLastNormalEnemyClearsTheBase()
    {
        Play(1);

        // Three kills take level 1's counter from 3 to 0, and five seconds is enough for the
        // delayed clear.
        Run("kill EnemyNormal", "kill EnemyNormal", "kill EnemyNormal", "wait 5");

        Assert.Equal("Base Cleared", Label("Message"));
        Assert.True(Active("LevelClearWindow"));
    }

    [Fact]
    public void KillingTheOfficerClearsTheLevel()
    {
        Play(2);

        Run("kill EnemyOfficer", "wait 2");

        Assert.Equal("Officer Killed", Label("Message"));
        Assert.True(Active("LevelClearWindow"));
    }

    [Fact]
    public void OfficersCountOnlyOnOfficerMissions()
    {
        Play(3);
        // The officer counter is forced to 1 on a hostage mission, so a result that is still 1
        // shows the officer kill was ignored there.
        Levels.SetOfficersToKill(1);

        // A bare object carrying only the tag is enough for IdentifyKilledPerson to classify it.
        Find("GameController").GetComponent<GameController>().IdentifyKilledPerson(new GameObject("Officer") { tag = "EnemyOfficer" });

        Assert.Equal(1, Levels.GetOfficersToKill());
    }

    [Theory]
    [InlineData(3)]
    [InlineData(2)]
    public void GuardsAndEnemiesCountDownToABaseClearThatRescuesTheHostage(int level)
    {
        Play(level);

        // One enemy and one guard each lower the label, and two kills leave 1, so these levels
        // start the counter at 3.
        Run("kill EnemyNormal", "kill BuildingGaurd");
        Assert.Equal("1", Label("KillLabel"));
        Run("kill EnemyNormal", "wait 2");

        Assert.Equal("0", Label("KillLabel"));
        // After the base is cleared, each hostage must be parented under the base for that level.
        Assert.All(Spawned("Hostage"), hostage => Assert.Same(Find("Base 0" + level).transform, hostage.transform.parent));
        Assert.Equal("Hostage Rescued", Label("Message"));
        Assert.True(Active("LevelClearWindow"));

        // A guard death reported after the clear must not push the enemy counter below 0.
        Find("GameController").GetComponent<GameController>().IdentifyKilledPerson(new GameObject("Guard") { tag = "BuildingGaurd" });
        Assert.Equal(0, Levels.GetEnemiesToKill());
    }

    [Fact]
    public void EachCaptiveKilledLowersTheCaptiveCounter()
    {
        Play(4);
        // Level 4 starts with two captives to kill, which matches the two spawned.
        Assert.Equal(2, Levels.GetCaptivesToKill());

        Run("kill Captive");

        Assert.Equal(1, Levels.GetCaptivesToKill());
    }

    [Fact]
    public void KillingTheHostageFailsTheLevelAfterTwoSeconds()
    {
        Play(3);

        // Waits of 1.9 and then 0.1 seconds bracket the two-second delay, so the window must be
        // shut just before it and open at it.
        Run("kill Hostage", "wait 1.9");
        Assert.False(Active("LevelFailWindow"));
        Run("wait 0.1");

        Assert.True(Active("LevelFailWindow"));
        Assert.False(Active("MainPanel"));
    }

    [Fact]
    public void AHostageKilledWhileTheClearWindowIsOpenShowsNoFailWindow()
    {
        Play(3);
        // With the clear window already open, a later hostage death must not also raise the fail
        // window.
        Find("LevelClearWindow").SetActive(true);

        Run("kill Hostage", "wait 2");

        Assert.False(Active("LevelFailWindow"));
    }

    [Fact]
    public void LevelClearSavesTheKeysAdvancesTheLevelAndFreezesTimeAfterTwoSeconds()
    {
        Play(2);

        Run("kill EnemyOfficer", "wait 1.9");
        // The save keys and the level number are written at the moment of the kill, before the
        // window opens: clearing level 2 marks levels 02 and 03 and sets StartLevel to 3.
        Assert.Equal(1, PlayerPrefs.GetInt("Level 02"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 03"));
        Assert.Equal(3, PlayerPrefs.GetInt("StartLevel"));
        Assert.Equal(3, LevelModel.LevelNumber);
        Assert.False(Active("LevelClearWindow"));
        Run("wait 0.1");

        Assert.True(Active("LevelClearWindow"));
        Assert.False(Active("MainPanel"));
        // Time freezes only once the clear window shows.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ClearingTheLastMissionStaysOnIt()
    {
        Play(4);

        // Two kills clear level 4, and because it is the last mission, Proceed must not move past
        // it.
        Run("kill EnemyNormal", "kill EnemyNormal", "wait 2", "GameController Proceed", "wait 0.1");

        Assert.Equal(4, LevelModel.LevelNumber);
        Assert.Equal("Level 4", Label("ModeLabel"));
    }

    [Fact]
    public void NoClearWindowWhileThePauseWindowIsOpen()
    {
        Play(2);
        // With the pause window open, the clear never appears even after three seconds, and time
        // keeps running.
        Find("PauseWindow").SetActive(true);

        Run("kill EnemyOfficer", "wait 3");

        Assert.False(Active("LevelClearWindow"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ProceedRetryAndMainMenuButtons()
    {
        Play(2);
        Run("kill EnemyOfficer", "wait 2");
        // This call discards earlier output so the Contains checks below see only what the buttons
        // print.
        Printed();

        Run("GameController Proceed", "wait 0.1");
        Assert.Contains("StartApp ad shown", Printed());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level 3", Label("ModeLabel"));

        Run("GameController Retry", "wait 0.1");
        Assert.Contains("AdMob interstitial shown", Printed());
        Assert.Equal("Level 3", Label("ModeLabel"));

        // Time is frozen first so the check after MainMenu shows the button restores it to 1 as it
        // expects scene 1 to be loaded.
        Time.timeScale = 0;
        Run("GameController MainMenu");
        Assert.Contains("StartApp ad shown", Printed());
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EnemyKilledShowsTheCountAgainstTheTarget()
    {
        Play(1);

        Run("GameController EnemyKilled");

        // The label takes the form killed over target, here 0 of 12 on level 1.
        Assert.Equal("0 / 12", Label("KillLabel"));
    }

    [Fact]
    public void SetEnemiesSwitchesOnTheSpawnerAboveFiveEnemies()
    {
        Play(1);

        // Level 1 turns the spawner on with six waves, while five enemies to kill leave it off, so
        // it switches on only above five.
        Run("LevelController SetEnemies");
        Assert.True(Active("EnemySpawner"));
        Assert.Equal(6, Find("EnemySpawner").GetComponent<EnemySpawner>().totalWaves);

        Find("EnemySpawner").SetActive(false);
        Find("EnemyController").GetComponent<EnemyDeathController>().NoOfEnemiesToKill = 5;
        Run("LevelController SetEnemies");
        Assert.False(Active("EnemySpawner"));
    }

    [Fact]
    public void LevelCalls()
    {
        Play(1);
        // The player is moved to the origin so that LoadLevel's return to the spawn point can be
        // seen.
        Find("Player").transform.position = new Vector3();

        // The order matters: IncrementWave raises the level to 2, which GetLevelNumber prints,
        // ResetWaveNumber returns it to 1, and LoadLevel then reloads Base 01 and puts the player
        // back.
        Run("LevelController IncrementWave", "LevelController GetLevelNumber", "LevelController ResetWaveNumber", "LevelController LoadLevel", "LevelController GetTotalTime");

        string printed = Printed();
        Assert.Contains("GetLevelNumber returned 2", printed);
        Assert.Contains("GetTotalTime returned 180", printed);
        Assert.Equal(1, LevelModel.LevelNumber);
        Assert.Equal(new Vector3(100, 0, -50), Find("Player").transform.position);
        Assert.Equal("Base 01", GameObject.FindGameObjectWithTag("Base").name);
    }

    [Fact]
    public void LevelNumbersAreCappedAtTheLastMissionAndBelowEleven()
    {
        Play(1);

        // Asking for 9 is clamped to 4, the last mission.
        Run("LevelController SetLevelNumber 9");
        Assert.Equal(4, LevelModel.LevelNumber);

        // Setting 10 directly and then incrementing leaves it at 10, so the increment stops below
        // eleven.
        LevelModel.LevelNumber = 10;
        Run("LevelController IncrementWave");
        Assert.Equal(10, LevelModel.LevelNumber);
    }

    [Fact]
    public void TheSoundKeyPausesResumesOrKeepsTheListener()
    {
        Play(1);
        Assert.False(AudioListener.pause);

        // Only the value 1 unpauses the listener; 0, 2 and a missing key all leave it paused.
        PlayerPrefs.SetInt("EnableSounds", 0);
        Run("GameController CheckSoundStatus");
        Assert.True(AudioListener.pause);

        PlayerPrefs.SetInt("EnableSounds", 2);
        Run("GameController CheckSoundStatus");
        Assert.True(AudioListener.pause);

        PlayerPrefs.DeleteKey("EnableSounds");
        Run("GameController CheckSoundStatus");
        Assert.True(AudioListener.pause);

        PlayerPrefs.SetInt("EnableSounds", 1);
        Run("GameController CheckSoundStatus");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void ZoomSwapsTheCrosshairSpreadGunAndFieldOfView()
    {
        Play(1);
        GameObject crosshair = Find("Crosshair");

        // The first zoom switches to the sniper view and the second one restores the default view.
        Run("zoom");
        Assert.Equal("SniperCrossHair", crosshair.renderer.material.mainTexture.name);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), crosshair.transform.localScale);
        Assert.Equal(0.2f, crosshair.GetComponent<vp_UICrosshair>().RecoilStoppedWith);
        Assert.Equal(0, Find("SniperRifle").GetComponent<vp_FPWeaponShooter>().ProjectileSpread);
        // The rifle's SniperGunRenderer is Dummy02, which stays hidden while zoomed.
        Assert.Same(Find("Dummy02"), Find("SniperRifle").GetComponent<SniperScript>().SniperGunRenderer);
        Assert.False(Active("Dummy02"));
        // The view narrows to 15 while zoomed and goes back to 60 on unzoom.
        Assert.Equal(15, Find("Player").GetComponent<vp_FPCamera>().RenderingFieldOfView);

        Run("zoom");
        Assert.Equal("DefaultCrossHair", crosshair.renderer.material.mainTexture.name);
        Assert.Equal(new Vector3(1, 1, 1), crosshair.transform.localScale);
        Assert.True(Active("Dummy02"));
        Assert.Equal(60, Find("Player").GetComponent<vp_FPCamera>().RenderingFieldOfView);
    }
}
