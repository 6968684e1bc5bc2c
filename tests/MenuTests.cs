/*
 * Tests the main menu and the mode select, driving them with the same text commands Program reads
 * and then checking the printed log, active objects, PlayerPrefs and the loaded scene. Each test
 * starts from the state set up by StartTest. Some tests run a first frame or a first command and
 * read the log once, so that the check that follows looks only at what the later step printed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu (scene 0) and the mode select (scene 1).
/// </summary>
public class MenuTests : StartTest
{
    [Fact]
    public void StartSetsUpTheAdsLogsTheScreenAndShowsTheSplash()
    {
        // One 0.1 s frame is enough for Start to run on every script of the main menu.
        Run("wait 0.1");

        string printed = Printed();
        Assert.Contains("StartApp ad set up", printed);
        Assert.Contains("StartApp ad loaded", printed);
        Assert.Contains("AdMob interstitial loaded (True)", printed);
        Assert.Contains("Platform not supported", printed);
        Assert.Contains("Analytics screen logged: Main Menu", printed);
        Assert.Contains("StartApp splash shown", printed);
    }

    [Fact]
    public void StartLogsNoScreenWithoutTheAnalyticsObject()
    {
        // The object is only taken out of the scene at the end of the first frame, so Start's
        // first run may still log the screen; after that output is read away, Start is called
        // again by message and must log nothing.
        Object.Destroy(Find("GoogleAnalytics"));
        Run("wait 0.1");
        Printed();

        Run("Menu Start");

        Assert.DoesNotContain("Analytics", Printed());
    }

    [Fact]
    public void EscapeOpensTheQuitMenuAndQuitNoClosesItWithAnAd()
    {
        Run("key Escape");
        Assert.True(Active("QuitMenu"));
        Assert.False(Active("MainMenu"));
        Printed();

        Run("Menu QuitNo");

        Assert.False(Active("QuitMenu"));
        Assert.True(Active("MainMenu"));
        Assert.Contains("AdMob interstitial shown\nAdMob interstitial loaded\n", Printed());
    }

    [Fact]
    public void EscapeDoesNothingWhileTheQuitMenuIsOpen()
    {
        Run("key Escape");
        // The main menu is forced back on so the test can see whether a second Escape, pressed
        // while the quit menu is open, hides it again.
        Find("MainMenu").SetActive(true);

        Run("key Escape");

        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void QuitYesDeletesTheModeAndAudioKeysButNotTheLevels()
    {
        // Turning music and sound off writes their keys first, so the test can see that quitting
        // deletes them.
        Run("Menu MusicOff", "Menu SoundOff");
        PlayerPrefs.SetInt("GameMode", 1);
        PlayerPrefs.SetInt("Level 02", 1);

        Run("Menu QuitYes");

        Assert.False(PlayerPrefs.HasKey("GameMode") || PlayerPrefs.HasKey("EnableMusic") || PlayerPrefs.HasKey("EnableSounds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 02"));
        Assert.Contains("Application quit", Printed());
    }

    [Fact]
    public void PlayShowsAnAdAndLoadsTheModeSelect()
    {
        Run("Menu Play");

        Assert.Contains("StartApp ad shown\nStartApp ad loaded\n", Printed());
        // Level 1 is the mode select in the build order set up by Scenes.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void InstructionsSwapWithTheMainMenu()
    {
        Run("Menu ShowInstructions");
        Assert.True(Active("Instructions"));
        Assert.False(Active("MainMenu"));

        Run("Menu CloseInstructions");
        Assert.False(Active("Instructions"));
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void MusicOffAndOnSwapTheButtonsTheBackgroundSoundAndTheKey()
    {
        Run("Menu MusicOff");
        Assert.False(Active("MusicOn") || Active("BackgroundSound"));
        Assert.True(Active("MusicOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("EnableMusic"));

        Run("Menu MusicOn");
        Assert.True(Active("MusicOn") && Active("BackgroundSound"));
        Assert.False(Active("MusicOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("EnableMusic"));
    }

    [Fact]
    public void SoundOffMutesTheClicksAndPausesTheMissionsListener()
    {
        Run("Menu SoundOff");
        // Turning sound off must also disable the click sound on the menu buttons.
        Assert.False(Active("SoundOn") || Find("PlayButton").GetComponent<UIPlaySound>().enabled);
        Assert.True(Active("SoundOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("EnableSounds"));

        Run("Menu SoundOn");
        Assert.True(Active("SoundOn") && Find("ShareButton").GetComponent<UIPlaySound>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("EnableSounds"));

        Run("Menu SoundOff");
        // With sounds off, reaching the mission scene must leave the audio listener paused.
        Play(1);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void ShareAndRateUs()
    {
        Run("Menu Share", "Menu RateUs");

        string printed = Printed();
        Assert.Contains("Score shared on Facebook", printed);
        Assert.Contains("Opened URL https://example.com/rate-sniper", printed);
    }

    [Fact]
    public void ArcadeModeSavesTheModeShowsTheSpinnerAndAnAdAndLoadsTheMission()
    {
        Run("Menu Play");
        Printed();

        // The message is sent directly, with no frame run after it, so the spinner can be checked
        // before the load; the wait then runs the frame that loads the mission.
        Find("Mode").SendMessage("ArcadeMode");
        Assert.True(Active("LoadingSpinner"));
        Run("wait 0.1");

        Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
        Assert.Contains("AdMob interstitial shown\nAdMob interstitial loaded\n", Printed());
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TimeTrialModeSavesTheModeAndLoadsTheMissionWithNoAd()
    {
        Run("Menu Play");
        Printed();

        Find("Mode").SendMessage("TimeTrialMode");
        Assert.True(Active("LoadingSpinner"));
        Run("wait 0.1");

        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
        // Time trial shows no ad at all, not even a load.
        Assert.DoesNotContain("AdMob", Printed());
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void EnableSpinnerShowsTheSpinner()
    {
        Run("Menu Play", "Mode EnableSpinner");

        Assert.True(Active("LoadingSpinner"));
    }

    [Fact]
    public void EscapeInTheModeSelectGoesBackToTheMainMenu()
    {
        // Escape in the mode select goes back to scene 0, whose freshly built main menu is active.
        Run("Menu Play", "key Escape");

        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Active("MainMenu"));
    }
}
