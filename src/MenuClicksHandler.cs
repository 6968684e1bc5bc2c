/*
 * Main-menu controller. Start initializes StartApp, AdMob interstitials and Unity Ads, and logs
 * the screen to Google Analytics. Buttons switch between the main, quit and instructions panels,
 * load the next scene, share on Facebook, open the rating page and toggle music and sound. Those
 * choices are stored as 0 or 1 in the PlayerPrefs keys EnableMusic and EnableSounds, and
 * GameController reads EnableSounds. QuitYes deletes these keys and GameMode, so they are absent
 * on the next launch.
 */
using FacebookSharingScriptExample;
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;
using MiniJSON;

public class MenuClicksHandler : MonoBehaviour
{
   
    public FacebookSharing FacebookShare;
    
    public GameObject MainMenu;
	  public GameObject QuitMenu; 
	  public GameObject Instructions;
	  public GameObject SoundOnGameObject;
	  public GameObject SoundOffGameObject;
	  public GameObject MusicOnGameObject;
	  public GameObject MusicOffGameObject;
	  public GameObject BackgroundSound;
    

    /// <summary>
    /// Created in Awake, so the toggle handlers need Awake to have run.
    /// </summary>
    private Helper _helper;

	  public UIPlaySound[] _uiPlaySounds;

    public string RateUsGameLink; 

    /// <summary>
    /// OnGUI can run several times per frame, so the splash is requested on every GUI event.
    /// </summary>
    private void OnGUI()
    {
        StartAppWrapper.showSplash();
    }

    private void Awake()
    {
        _helper = new Helper();
    }

    // Use this for initialization
    void Start()
    {
        StartAppWrapper.init(); 
        StartAppWrapper.init();
        StartAppWrapper.loadAd();
      
        AdmobAd.Instance().LoadInterstitialAd(true);

        // Unity Ads is initialized only on supported platforms; the false argument turns test mode
        // off.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

       
        AdmobAd.Instance().LoadInterstitialAd(true);
        
		
		// Logs only when a GoogleAnalytics instance exists.
		if(  GoogleAnalytics.instance )
		    GoogleAnalytics.instance.LogScreen( "Main Menu" );

    }


    // Update is called once per frame
    void Update()
    {
        // Escape opens the quit panel; pressing it again while the panel is open does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!QuitMenu.activeSelf)
            {
                QuitMenu.SetActive(true);
                MainMenu.SetActive(false);
               
            }
        }
    }

    public void Play()
    {

        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
        Application.LoadLevelAsync(Application.loadedLevel + 1);
        
    }
 

    public void Share()
    {
        FacebookShare.ShareScoreOnFB();
    }

    public void QuitYes()
    {
        PlayerPrefs.DeleteKey("GameMode");
        PlayerPrefs.DeleteKey("EnableMusic");
        PlayerPrefs.DeleteKey("EnableSounds");
        Application.Quit();
    }

    /// <summary>
    /// The interstitial is shown only when the quit panel was actually open.
    /// </summary>
    public void QuitNo()
    {
        if (QuitMenu.activeSelf)
        {
            AdmobAd.Instance().ShowInterstitialAd();
            AdmobAd.Instance().LoadInterstitialAd();
            QuitMenu.SetActive(false);
            MainMenu.SetActive(true);

        }
    }

	public void RateUs ()
	{
        
        Application.OpenURL(RateUsGameLink);
       
	}

	public void CloseInstructions()
	{
		if(Instructions.activeSelf)
		{
			Instructions.SetActive(false);
			MainMenu.SetActive(true);
		}
	}

	public void ShowInstructions()
	{
		if(!Instructions.activeSelf)
		{
			Instructions.SetActive(true);
			MainMenu.SetActive(false);
		}
	}
	
	/// <summary>
	/// Swaps the on and off icons and deactivates the background sound object.
	/// </summary>
	public void MusicOff()
	{


		
		_helper.EnableDisable(MusicOnGameObject, false);
		_helper.EnableDisable(MusicOffGameObject, true);
		_helper.EnableDisable(BackgroundSound, false);
		

		PlayerPrefs.SetInt("EnableMusic", 0);

	}
	
	public void MusicOn()
	{


		
		
		_helper.EnableDisable(MusicOffGameObject, false);
		_helper.EnableDisable(MusicOnGameObject, true);
		_helper.EnableDisable(BackgroundSound, true);
		


		PlayerPrefs.SetInt("EnableMusic", 1);

	}
	
	/// <summary>
	/// Disables every UIPlaySound in the array; the stored 0 makes GameController pause the
	/// AudioListener in game.
	/// </summary>
	public void SoundOff()
	{
		
		
		
		_helper.EnableDisable(SoundOnGameObject, false);
		_helper.EnableDisable(SoundOffGameObject, true);
        _helper.DisableSounds(_uiPlaySounds);
		
	
		PlayerPrefs.SetInt("EnableSounds", 0);

	}
	
	public void SoundOn()
	{
			

		
		_helper.EnableDisable(SoundOffGameObject, false);
	    _helper.EnableDisable(SoundOnGameObject, true);
        _helper.EnableSounds(_uiPlaySounds);
		

		PlayerPrefs.SetInt("EnableSounds", 1);

	}

    

}
