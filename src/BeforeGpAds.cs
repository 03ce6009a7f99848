/*
 * Loads an interstitial and shows a top-left banner in Awake, logs a screen view when the scene
 * starts, and asks to show that interstitial on each Escape press.
 */
using UnityEngine;
using Soomla;
using UnityEngine.SceneManagement;

public class BeforeGpAds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GoogleAnalyticsV4.getInstance().LogScreen("MainMenu");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        ExitAd();
    }
    private void Awake()
    {
        Debug.Log("Before Gp Ad Load ");
        // Awake runs before Start and Update, so the ad is requested before any Escape press can
        // ask to show it.
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.showBanner();
    }

    public void ExitAd()
    {
        Debug.Log("Exit Ad Displayed ");
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        
    }

   
}
