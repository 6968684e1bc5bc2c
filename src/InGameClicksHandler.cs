/*
 * End-of-level button handlers. Start initializes and preloads a StartApp ad, and each button
 * shows an interstitial, preloads the next one and loads a scene with Time.timeScale back at 1,
 * which LevelClear had set to 0.
 */
using UnityEngine;
using StartApp;
using MiniJSON;

public class InGameClicksHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartAppWrapper.init();
        StartAppWrapper.loadAd();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	

	public void MainMenu()
	{
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
        Application.LoadLevel(Application.loadedLevel - 1);
		Time.timeScale = 1;
	}

	public void Retry()
	{

        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();

        Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

    public void Proceed()
    {
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
        // Reloading the same scene plays the next mission, because LevelModel's static level
        // number was already raised by LevelClear.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
       
    }


}
