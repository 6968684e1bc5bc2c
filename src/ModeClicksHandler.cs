using UnityEngine;

public class ModeClicksHandler : MonoBehaviour {

    public GameObject LoadingSpinner;

    // Use this for initialization
    void Start()
    {
        
    

    }

    // Update is called once per frame
    void Update()
    {

        // GetKeyDown is true only on the frame the key goes down, so a held key loads once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    public void ArcadeMode()
    {

        // 1 means arcade and 2 means time trial.
        PlayerPrefs.SetInt("GameMode", 1);

        if (!LoadingSpinner.activeSelf)
        {
            LoadingSpinner.SetActive(true);
        }

        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();
        Application.LoadLevelAsync(Application.loadedLevel + 1);

    }

    /// <summary>
    /// Unlike ArcadeMode, no interstitial ad is shown on this path.
    /// </summary>
    public void TimeTrialMode()
    {
        PlayerPrefs.SetInt("GameMode", 2);
        if (!LoadingSpinner.activeSelf)
        {
            LoadingSpinner.SetActive(true);
        }
        Application.LoadLevelAsync(Application.loadedLevel + 1);

    }
    public void EnableSpinner()
    {
        if (!LoadingSpinner.activeSelf)
        {
            LoadingSpinner.SetActive(true);
        }
    }
}
