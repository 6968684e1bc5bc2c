// Stand-ins for the ad, analytics and sharing services the game's scripts call: each logs one line
// a call saying what it did, and does nothing else.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        internal static bool SplashShown;

        public static void init()
        {
            Debug.Log("StartApp ad set up");
        }

        public static void loadAd()
        {
            Debug.Log("StartApp ad loaded");
        }

        public static void showAd()
        {
            Debug.Log("StartApp ad shown");
        }

        /// <summary>
        /// Called on every GUI pass, so it logs once a run.
        /// </summary>
        public static void showSplash()
        {
            if (!SplashShown)
            {
                SplashShown = true;
                Debug.Log("StartApp splash shown");
            }
        }
    }
}

public class AdmobAd
{
    private static readonly AdmobAd _instance = new AdmobAd();

    public static AdmobAd Instance()
    {
        return _instance;
    }

    public void LoadInterstitialAd()
    {
        Debug.Log("AdMob interstitial loaded");
    }

    public void LoadInterstitialAd(bool value)
    {
        Debug.Log("AdMob interstitial loaded (" + value + ")");
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("AdMob interstitial shown");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Unity Ads does not run on this desktop.
        /// </summary>
        public static bool isSupported
        {
            get { return false; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Unity Ads set up for " + gameId);
        }
    }
}

namespace FacebookSharingScriptExample
{
    public class FacebookSharing : MonoBehaviour
    {
        public void ShareScoreOnFB()
        {
            Debug.Log("Score shared on Facebook");
        }
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    private void Awake()
    {
        instance = this;
    }

    public void LogScreen(string screen)
    {
        Debug.Log("Analytics screen logged: " + screen);
    }
}

// Two scripts import this namespace; nothing in it is called.
namespace MiniJSON
{
    internal static class Json
    {
    }
}
