/*
 * Sets up ads for the gameplay scene: Awake loads the end-of-level interstitial and hides the
 * banner, Start logs the screen, and both public methods show that same interstitial.
 */
using UnityEngine;

public class GpAds : MonoBehaviour {

	void Start () {
	GoogleAnalyticsV4.getInstance().LogScreen("GamePlay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake(){
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner ();
	}

	public void PauseAd(){
		Debug.Log ("Pause Ad Displayed ");
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
	}

	public void GamePlayEndAd(){
		Debug.Log ("Gp End Ad Displayed ");
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
	}
}
