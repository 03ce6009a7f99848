// Stand-ins for the game's outside services: the ad network (MoPubAds), analytics
// (GoogleAnalyticsV4), sign-in and leaderboard (GooglePlugin) and the app store's billing
// (IAPPlugin). Nothing is shown, sent or bought: each logs what it is asked and keeps what the host
// and tests read.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public static string _interstitialOnSelectionId = "interstitial-selection";
    public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
    public static string _bannerAdUnitId = "banner";
    public static string _RemoveAdPrefs = "RemoveAds";

    /// <summary>What is loaded and up now.</summary>
    public static readonly HashSet<string> loaded = new HashSet<string>();
    public static string interstitialShown, banner;
    public static MoPubAdPosition bannerPosition;
    public static bool bannerShown;

    static bool AdsRemoved => PlayerPrefs.GetInt(_RemoveAdPrefs) == 1;

    public static void loadAd(string adUnitId)
    {
        Debug.Log("Ad loaded: " + adUnitId);
        loaded.Add(adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        if (AdsRemoved) return;
        Debug.Log("Ad shown: " + adUnitId);
        interstitialShown = adUnitId;
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position) => (banner, bannerPosition) = (adUnitId, position);

    public static void showBanner()
    {
        bannerShown = banner != null && !AdsRemoved;
        Debug.Log("Banner shown: " + bannerShown);
    }

    public static void hideBanner() => bannerShown = false;

    public static void destroyBanner() => (banner, bannerShown) = (null, false);

    internal static void Forget()
    {
        loaded.Clear();
        (interstitialShown, banner, bannerShown) = (null, null, false);
    }
}

public class GoogleAnalyticsV4
{
    internal static GoogleAnalyticsV4 instance;
    public string lastScreen;

    public static GoogleAnalyticsV4 getInstance() => instance ??= new GoogleAnalyticsV4();

    public void LogScreen(string title)
    {
        Debug.Log("Screen: " + title);
        lastScreen = title;
    }
}

public class GooglePlugin : MonoBehaviour
{
    public int signIns;
    public int lastScore;

    public void SignIn()
    {
        Debug.Log("Sign-in asked");
        signIns++;
    }

    public void SubmitScore(int score)
    {
        Debug.Log("Score submitted: " + score);
        lastScore = score;
    }
}

/// <summary>The store answers unpaid: nothing is bought unless the store itself reports it.</summary>
public static class IAPPlugin
{
    public static event Action<string, string, float> onPurchaseSuccessfullEvent;
    public static event Action<string, string, float> onRestorePurchasesEvent;

    /// <summary>Stands for the store's answer; only a test calls it, never the game, a scene or the example.</summary>
    public static void StoreAnswers(bool restored, string name, string skuId, float value) =>
        (restored ? onRestorePurchasesEvent : onPurchaseSuccessfullEvent)?.Invoke(name, skuId, value);
}
